namespace nsoftware.core {
/// <summary>
/// Marks an object that holds a certificate (the certificate store look-up reports to it).
/// </summary>
internal interface ibo11ct {
}
}
