namespace nsoftware.core {
using System;
/// <summary>
/// Native security handles of a secure channel: f releases a credentials handle, e a security
/// context; both clear the handle. cq is the certificate store enumeration callback.
/// </summary>
internal class ibo11bv {
    internal delegate bool cq(IntPtr systemStore, uint flags, IntPtr storeInfo, IntPtr reserved, IntPtr argument);
    public ibo11bv() {
    }
    /// <summary>
    /// Releases a credentials handle. No native secure channel is part of this build, so no
    /// handle is ever acquired; the handle is only cleared.
    /// </summary>
    public void f(ref ulong credentials) {
        credentials = 0;
    }
    /// <summary>
    /// Releases a security context (cleared, as for f).
    /// </summary>
    public void e(ref ulong securityContext) {
        securityContext = 0;
    }
}
}
