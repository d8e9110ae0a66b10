namespace nsoftware.core {
using System.ComponentModel;
using nsoftware.core.j2cs;
/// <summary>
/// A licence object holding the licence as given (its text bytes, or null when there is none).
/// It grants nothing by itself: ibo11a4 checks it.
/// </summary>
internal class ibo11by : License {
    private byte[] data;
    public ibo11by(byte[] data) {
        this.data = data;
    }
    /// <summary>
    /// The licence bytes as given.
    /// </summary>
    public byte[] a() {
        return this.data;
    }
    public override string LicenseKey {
        get {
            if (this.data == null) {
                return null;
            }
            string text = ibo11n.a(new ibo11n(this.data));
            int end = text.IndexOf('\0');
            return end >= 0 ? text.Substring(0, end) : text;
        }
    }
    public override void Dispose() {
        this.data = null;
    }
}
}
