namespace nsoftware.core.j2cs {
/// <summary>
/// Readable-named string used by ErrorBase and OfxError; it holds the same kind of immutable
/// text as ibo11n and converts to and from it.
/// </summary>
internal sealed class JString {
    private readonly string value;
    private JString(string value) {
        this.value = value == null ? "" : value;
    }
    /// <summary>
    /// System.String to JString; null gives null.
    /// </summary>
    public static JString FromString(string text) {
        if (text == null) {
            return null;
        }
        return new JString(text);
    }
    public override string ToString() {
        return this.value;
    }
    public static implicit operator JString(ibo11n text) {
        return text == null ? null : new JString(ibo11n.a(text));
    }
    public static implicit operator ibo11n(JString text) {
        return text == null ? null : ibo11n.a(text.value);
    }
}
}
