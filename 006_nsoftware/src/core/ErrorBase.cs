namespace nsoftware.core {
using System;
using nsoftware.core.j2cs;
/// <summary>
/// Readable-named error base used by OfxError: a code and a message, the message looked up by
/// GetMessage() when none was given.
/// </summary>
internal class ErrorBase : Exception {
    protected int code;
    protected JString message;
    public ErrorBase(int pCode, JString pMessage) {
        this.code = pCode;
        this.message = pMessage;
    }
    public ErrorBase(int pCode) : this(pCode, null) {
    }
    public int GetCode() {
        return this.code;
    }
    /// <summary>
    /// With no message given, a text naming the code is stored and returned.
    /// </summary>
    public virtual JString GetMessage() {
        if (this.message == null) {
            this.message = JString.FromString("Error " + this.code + ".");
        }
        return this.message;
    }
    public override string Message {
        get { return this.GetMessage().ToString(); }
    }
}
}
