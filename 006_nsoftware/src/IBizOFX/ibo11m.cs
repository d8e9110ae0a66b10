namespace nsoftware.IBizOFX {
/// <summary>
/// Certificate settings given as bytes: the accepted server certificate, the client certificate
/// and the certificate store. It sits in this namespace because the components cast their core to
/// it while importing both nsoftware.core and nsoftware.core.j2cs, and j2cs already has a type of
/// this name (the string builder).
/// </summary>
internal interface ibo11m {
    /// <summary>
    /// The certificate store name (or file, or blob).
    /// </summary>
    void n(byte[] value);
    /// <summary>
    /// The server certificate to accept unconditionally.
    /// </summary>
    void f(byte[] value);
    /// <summary>
    /// The client certificate (PEM/base64 encoded).
    /// </summary>
    void d(byte[] value);
    /// <summary>
    /// The client certificate, from count bytes at offset.
    /// </summary>
    void a(byte[] value, int offset, int count);
    /// <summary>
    /// The certificate store, from count bytes at offset.
    /// </summary>
    void b(byte[] value, int offset, int count);
    /// <summary>
    /// The server certificate to accept, from count bytes at offset.
    /// </summary>
    void c(byte[] value, int offset, int count);
}
}
