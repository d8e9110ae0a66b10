namespace nsoftware.core {
using System;
using nsoftware.core.j2cs;
/// <summary>
/// Conversion between the component's text and bytes, one byte per character, the same model as
/// ibo11g (a character keeps its low byte).
/// </summary>
internal class ibo11b3 {
    /// <summary>
    /// Text to bytes; null gives an empty array.
    /// </summary>
    public static byte[] a(ibo11n text) {
        if (text == null) {
            return ibo11n.b;
        }
        return text.d();
    }
    /// <summary>
    /// Text to bytes, as a(ibo11n); used for byte-valued settings such as the certificate store
    /// name.
    /// </summary>
    public static byte[] b(ibo11n text) {
        return a(text);
    }
    /// <summary>
    /// Bytes to text; null gives the empty string.
    /// </summary>
    public static ibo11n b(byte[] bytes) {
        if (bytes == null) {
            return ibo11n.d;
        }
        return new ibo11n(bytes);
    }
    /// <summary>
    /// Text of a response body, one character per byte (instance form, used through the
    /// component base's cr).
    /// </summary>
    public ibo11n i(byte[] body) {
        return b(body);
    }
    /// <summary>
    /// A copy of count bytes starting at offset.
    /// </summary>
    public static byte[] c(byte[] bytes, int offset, int count) {
        if (bytes == null) {
            return ibo11n.b;
        }
        byte[] part = new byte[count];
        Array.Copy(bytes, offset, part, 0, count);
        return part;
    }
}
}
