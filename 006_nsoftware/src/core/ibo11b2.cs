namespace nsoftware.core {
using nsoftware.core.j2cs;
/// <summary>
/// File and input/output errors (for example 304, 306 for OFX data and log files).
/// </summary>
internal class ibo11b2 : ibo11bp {
    public ibo11b2(int code, ibo11n message) : base(code, message) {
    }
    public ibo11b2(int code) : base(code, null) {
    }
}
}
