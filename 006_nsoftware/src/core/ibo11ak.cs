namespace nsoftware.core {
using nsoftware.core.j2cs;
/// <summary>
/// Secure connection events a component receives from its core.
/// </summary>
internal interface ibo11ak {
    /// <summary>
    /// SSL status: progress of the secure connection.
    /// </summary>
    void t(ibo11n message);
    /// <summary>
    /// SSL server authentication: the server certificate, its subject, issuer and validation
    /// status; accept[0] carries the accept decision in and out.
    /// </summary>
    void u(byte[] certEncoded, ibo11n certSubject, ibo11n certIssuer, ibo11n status, bool[] accept);
}
}
