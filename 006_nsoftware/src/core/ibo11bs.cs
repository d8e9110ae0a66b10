/*
 * Supplies the message text for the OFX error codes 2000 to 2003 on top of the base error type
 * ibo11bp, which holds the code in di and the message in dj.
 */
namespace nsoftware.core {
using nsoftware.core.j2cs;
/// <summary>
/// OFX errors: 2000 required field missing, 2001 server error, 2002 invalid response, 2003 unknown
/// element tags (the codes and texts of OfxError).
/// </summary>
internal class ibo11bs : ibo11bp {
    public ibo11bs(int code) : base(code, null) {
    }
    public ibo11bs(int code, ibo11n message) : base(code, message) {
    }
    /// <summary>
    /// Fills dj only when it is still null, so a message passed to the constructor, or one chosen
    /// on an earlier call, is always kept. Codes outside 2000 to 2003 are handed to base.bm.
    /// </summary>
    public override ibo11n bm() {
        if (this.dj == null) {
            switch (this.di) {
                case 2000:
                    this.dj = ibo11n.a("Required field missing from server response.");
                    break;
                case 2001:
                    this.dj = ibo11n.a("OFX server error.");
                    break;
                case 2002:
                    this.dj = ibo11n.a("Invalid OFX response.");
                    break;
                case 2003:
                    this.dj = ibo11n.a("OFX response contains unknown element tags.");
                    break;
                default:
                    base.bm();
                    break;
            }
        }
        return this.dj;
    }
}
}
