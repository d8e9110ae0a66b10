namespace nsoftware.core.j2cs {
using System;
/// <summary>
/// Text operations of the component's immutable string. They sit on this base class because
/// ibo11n also has the static members d (empty string) and b (empty byte array), and C# cannot
/// hold a static field and a method of the same name in one class.
/// </summary>
public class ibo11nBase {
    internal readonly string value;
    internal ibo11nBase(string value) {
        this.value = value == null ? "" : value;
    }
    /// <summary>
    /// Number of characters.
    /// </summary>
    public int b() {
        return this.value.Length;
    }
    /// <summary>
    /// Character at index (0-based).
    /// </summary>
    public char b(int index) {
        return this.value[index];
    }
    /// <summary>
    /// True when the text ends with suffix.
    /// </summary>
    public bool b(string suffix) {
        if (suffix == null) {
            return false;
        }
        return this.value.EndsWith(suffix, StringComparison.Ordinal);
    }
    /// <summary>
    /// True when the text equals other, character for character.
    /// </summary>
    public bool c(string other) {
        if (other == null) {
            return false;
        }
        return string.Equals(this.value, other, StringComparison.Ordinal);
    }
    /// <summary>
    /// The text as bytes, one byte per character (the low byte, as ibo11g keeps them).
    /// </summary>
    public byte[] d() {
        byte[] bytes = new byte[this.value.Length];
        for (int i = 0; i < bytes.Length; i++) {
            bytes[i] = (byte)this.value[i];
        }
        return bytes;
    }
    /// <summary>
    /// Index of the first occurrence of part, or -1.
    /// </summary>
    public int f(string part) {
        if (part == null) {
            return -1;
        }
        return this.value.IndexOf(part, StringComparison.Ordinal);
    }
    public override string ToString() {
        return this.value;
    }
    public override bool Equals(object other) {
        ibo11nBase text = other as ibo11nBase;
        return text != null && string.Equals(this.value, text.value, StringComparison.Ordinal);
    }
    public override int GetHashCode() {
        return this.value.GetHashCode();
    }
}
/// <summary>
/// The component's immutable string (a Java-style String). Converts to and from System.String,
/// to bytes one character per byte, and to char[].
/// </summary>
public class ibo11n : ibo11nBase {
    /// <summary>
    /// The empty string.
    /// </summary>
    public static readonly ibo11n d = new ibo11n("");
    /// <summary>
    /// An empty byte array.
    /// </summary>
    public static readonly byte[] b = new byte[0];
    private ibo11n(string value) : base(value) {
    }
    /// <summary>
    /// Text from bytes, one character per byte.
    /// </summary>
    public ibo11n(byte[] bytes) : this(bytes, 0, bytes == null ? 0 : bytes.Length) {
    }
    /// <summary>
    /// Text from count bytes starting at offset, one character per byte.
    /// </summary>
    public ibo11n(byte[] bytes, int offset, int count) : base(FromBytes(bytes, offset, count)) {
    }
    public ibo11n(char[] chars) : base(chars == null ? "" : new string(chars)) {
    }
    private static string FromBytes(byte[] bytes, int offset, int count) {
        if (bytes == null) {
            return "";
        }
        char[] chars = new char[count];
        for (int i = 0; i < count; i++) {
            chars[i] = (char)bytes[offset + i];
        }
        return new string(chars);
    }
    /// <summary>
    /// System.String to ibo11n; null gives null.
    /// </summary>
    public static ibo11n a(string text) {
        if (text == null) {
            return null;
        }
        return new ibo11n(text);
    }
    /// <summary>
    /// ibo11n to System.String; null gives null.
    /// </summary>
    public static string a(ibo11n text) {
        if (text == null) {
            return null;
        }
        return text.value;
    }
    /// <summary>
    /// char[] to System.String; null gives null.
    /// </summary>
    public static string a(char[] chars) {
        if (chars == null) {
            return null;
        }
        return new string(chars);
    }
    /// <summary>
    /// Concatenation; a null part counts as empty.
    /// </summary>
    public static ibo11n a(ibo11n first, ibo11n second) {
        string left = first == null ? "" : first.value;
        string right = second == null ? "" : second.value;
        return new ibo11n(left + right);
    }
    public static implicit operator ibo11n(string text) {
        return a(text);
    }
    public static implicit operator char[](ibo11n text) {
        if (text == null) {
            return null;
        }
        return text.value.ToCharArray();
    }
}
}
