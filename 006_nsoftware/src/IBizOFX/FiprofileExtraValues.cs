/*
 * Supplies component licenses for product 43. At runtime it decodes a saved key, or a key found
 * through LicenseHelper when no entry assembly exists, then validates it. Otherwise it fetches a
 * key and saves it into the license context.
 */
using System;
using System.Security;
using System.Reflection;
using System.ComponentModel;
using nsoftware.core;
using nsoftware.core.j2cs;
#pragma warning disable 1591

namespace nsoftware.IBizOFX {
internal class FiprofileExtraValues: System.ComponentModel.LicenseProvider {
#region Properties

#endregion

#region Methods

override public System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, System.Type type, Object instance, bool allowExceptions) {
int rtErr = 0;
ComponentLicense lic = null;
if (context != null) {
if (context.UsageMode== System.ComponentModel.LicenseUsageMode.Runtime) {
string lk = context.GetSavedLicenseKey(type, null);
if (lk == null && Assembly.GetEntryAssembly() == null) {
lk = LicenseHelper.GetLicenseKey(43, type, ref rtErr);
}
if (lk != null) {
lic = new ComponentLicense(LicenseCodec.Decode(TextEncoding.GetBytes(lk + "\0")));
}
// Validation runs even when lic is null; a null lic falls through to the key lookup below.
LicenseHelper.ValidateLicense(43, type, lic);
if (lic != null) {
return lic;
}
}

if (lic == null) {
string lk = null;
#pragma warning disable 219
// Lookup failures are swallowed; only a non-null key is saved.
try {lk = LicenseHelper.GetLicenseKey(43, type, ref rtErr);} catch (Exception e) {}
#pragma warning restore 219
if (lk != null) {
context.SetSavedLicenseKey(type, lk);
}
}

// Callers with a context always get a license object, even if its data is null.
return new ComponentLicense(null);
}

// Without a context, lic is still null here.
return lic;
}

#endregion

#region Constructors

public FiprofileExtraValues() {

}

#endregion


#region Events


#endregion
}
}
#pragma warning restore 1591
