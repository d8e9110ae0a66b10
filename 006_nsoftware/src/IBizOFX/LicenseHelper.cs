using System;
using nsoftware.core;
using nsoftware.core.j2cs;
#pragma warning disable 1591

namespace nsoftware.IBizOFX {
/// <summary>
/// Readable-named form of the licence step (ibo11a4), used by the Fiprofile licence provider and
/// About editor; every member hands on to ibo11a4.
/// </summary>
internal class LicenseHelper {
/// <summary>
/// The licence key installed for the product, or null with error set (see ibo11a4).
/// </summary>
public static string GetLicenseKey(int product, Type type, ref int error) {
return ibo11a4.a(product, type, ref error);
}

/// <summary>
/// Checks a licence; throws LicenseException when it is not valid.
/// </summary>
public static void ValidateLicense(int product, Type type, ComponentLicense license) {
ibo11a4.a(product, type, (ibo11by)license);
}

/// <summary>
/// The text for the About box, or null with error set.
/// </summary>
public static string GetAboutText(int product, Type type, ref int error, ref string text, bool flag) {
return ibo11a4.a(product, type, ref error, ref text, flag);
}

/// <summary>
/// The text for a licence check result.
/// </summary>
public static string GetErrorMessage(int error) {
return ibo11a4.a(error);
}
}

/// <summary>
/// Readable-named licence object (an ibo11by): the licence as given, checked by ibo11a4.
/// </summary>
internal class ComponentLicense : ibo11by {
public ComponentLicense(byte[] data) : base(data) {
}
}

/// <summary>
/// Readable-named text conversion: text to bytes the way ibo11b3 does it.
/// </summary>
internal class TextEncoding {
public static byte[] GetBytes(string text) {
return ibo11b3.b(ibo11n.a(text));
}
}

/// <summary>
/// The step between the key text and the licence object in the Fiprofile provider. The other
/// providers hand the key's text bytes to the licence object as they are, and reading the key
/// belongs to the validator (ibo11aq); so the bytes are handed on unchanged here too.
/// </summary>
internal class LicenseCodec {
public static byte[] Decode(byte[] data) {
return data;
}
}

/// <summary>
/// Readable-named byte conversion: bytes to text as ibo11b.a does it (null gives null).
/// </summary>
internal class ByteConverter {
public static string ToText(byte[] data) {
return ibo11b.a(data);
}
}

/// <summary>
/// Readable-named About box: the component's About dialog (ibo11ch).
/// </summary>
internal class AboutBox : ibo11ch {
public AboutBox(string text) : base(text) {
}
}
}
#pragma warning restore 1591
