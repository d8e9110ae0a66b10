namespace nsoftware.core.j2cs {
using System.Text;
/// <summary>
/// A growable character buffer (a Java-style StringBuilder).
/// </summary>
internal class ibo11m {
    private StringBuilder buffer = new StringBuilder();
    public ibo11m() {
    }
    /// <summary>
    /// Appends one character.
    /// </summary>
    public ibo11m a(char ch) {
        this.buffer.Append(ch);
        return this;
    }
    /// <summary>
    /// Appends text; null appends nothing.
    /// </summary>
    public ibo11m a(ibo11n text) {
        if (text != null) {
            this.buffer.Append(ibo11n.a(text));
        }
        return this;
    }
    /// <summary>
    /// The characters collected so far.
    /// </summary>
    public ibo11n b() {
        return ibo11n.a(this.buffer.ToString());
    }
    /// <summary>
    /// Sets the length; b(0) empties the buffer.
    /// </summary>
    public void b(int length) {
        this.buffer.Length = length;
    }
    /// <summary>
    /// Number of characters collected.
    /// </summary>
    public int c() {
        return this.buffer.Length;
    }
}
}
