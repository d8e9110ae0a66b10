namespace nsoftware.core.j2cs {
/// <summary>
/// Conversion between byte arrays and System.String for certificate and other binary
/// properties, one character per byte, so a value survives the round trip unchanged.
/// </summary>
internal class ibo11b {
    /// <summary>
    /// Bytes to text; null gives null.
    /// </summary>
    public static string a(byte[] data) {
        if (data == null) {
            return null;
        }
        return ibo11n.a(new ibo11n(data));
    }
    /// <summary>
    /// Text to bytes; null gives null.
    /// </summary>
    public static byte[] a(string text) {
        if (text == null) {
            return null;
        }
        return ibo11n.a(text).d();
    }
}
}
