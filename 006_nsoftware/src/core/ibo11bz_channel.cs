namespace nsoftware.core {
/// <summary>
/// The handshake and record half of the secure channel ibo11bz. Its native code (Windows
/// SChannel) is not part of this build and cannot be read from ibo11bz: starting a handshake is
/// error 10281 ("Cannot find the security provider."), so a secure connection fails at once.
/// </summary>
internal partial class ibo11bz {
    /// <summary>
    /// Acquires credentials and starts the handshake.
    /// </summary>
    private void f() {
        throw new CertificateException(10281);
    }
    /// <summary>
    /// Offers the client certificate.
    /// </summary>
    private void e() {
        throw new CertificateException(10281);
    }
    /// <summary>
    /// One handshake step over the received bytes; false when no more progress can be made.
    /// </summary>
    private bool a(int received) {
        return false;
    }
    /// <summary>
    /// Decrypts received records; false when no more progress can be made.
    /// </summary>
    private bool h() {
        return false;
    }
    /// <summary>
    /// Checks the server certificate once the handshake is done.
    /// </summary>
    private void b() {
    }
    /// <summary>
    /// Sends the close notification (nothing to send without a channel).
    /// </summary>
    private void a() {
    }
}
}
