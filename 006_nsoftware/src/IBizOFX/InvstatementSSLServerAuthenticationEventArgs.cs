using System;
using nsoftware.core;
using nsoftware.core.j2cs;
#pragma warning disable 1591

namespace nsoftware.IBizOFX {
/// <summary>This event fires when the server sends its certificate for verification (i.e. during an SSL handshake).</summary>
public  class InvstatementSSLServerAuthenticationEventArgs : System.EventArgs {
internal byte[] _CertEncodedB;
/// <summary>The encoded certificate sent by the server.</summary>
public  byte[] CertEncodedB {
// Returns the stored array itself, so changes made by a handler are visible to later readers.
get { byte[] retVal = _CertEncodedB; return retVal; }
}
/// <summary>The encoded certificate sent by the server.</summary>
public  string CertEncoded {
// Text form built from the bytes on every read; null and empty follow ByteConverter.ToText.
get { string retVal = ByteConverter.ToText(CertEncodedB); return retVal; }
}
internal string _CertSubject;
/// <summary>The subject of the certificate.</summary>
public  string CertSubject {
get { string retVal = _CertSubject; return retVal; }
}
internal string _CertIssuer;
/// <summary>The issuer of the certificate.</summary>
public  string CertIssuer {
get { string retVal = _CertIssuer; return retVal; }
}
internal string _Status;
/// <summary>The validity status of the certificate.</summary>
public  string Status {
get { string retVal = _Status; return retVal; }
}
/// <summary>
/// The only writable member, so this is how a handler passes its decision back to the component.
/// </summary>
internal bool _Accept;
/// <summary>Indicates whether the connection to the server should be accepted.</summary>
public  bool Accept {
get { bool retVal = _Accept; return retVal; }
set { _Accept = value; }
}
}
}
#pragma warning restore 1591
