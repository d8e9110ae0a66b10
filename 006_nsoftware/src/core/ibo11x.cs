namespace nsoftware.core {
/// <summary>
/// Settings of a secure channel; b() tells whether a client certificate is to be offered.
/// </summary>
internal class ibo11x {
    private bool clientCertificate;
    public ibo11x() {
    }
    public ibo11x(bool clientCertificate) {
        this.clientCertificate = clientCertificate;
    }
    public bool b() {
        return this.clientCertificate;
    }
}
}
