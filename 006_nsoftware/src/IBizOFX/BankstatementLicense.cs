using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using System.Runtime.InteropServices;
using nsoftware.core;
using nsoftware.core.j2cs;
#pragma warning disable 1591

namespace nsoftware.IBizOFX {
/// <summary>
/// Shows the About box for Bankstatement (product code 11). When the licence look-up reports an error code,
/// the box shows that error's text instead. The About value stays empty.
/// </summary>
[ComVisible(false)]
public class AboutBankstatementTypeEditor : UITypeEditor {
public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value) {
int rt = 0;
string key = null;
try { key = ibo11a4.a(11, null, ref rt, ref key, false); } catch (Exception) {}
if (rt != 0) {
key = ibo11a4.a(rt);
}
new ibo11ch(key).ShowDialog();
return "";
}

public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
if (context != null && context.Instance != null) {
return UITypeEditorEditStyle.Modal;
}
return base.GetEditStyle(context);
}
}

/// <summary>
/// Licence provider of Bankstatement (product code 11), the same flow as the other components' providers:
/// at run time the saved key (or, without an entry assembly, the key ibo11a4 finds) is checked by
/// ibo11a4, which throws when there is no valid licence; at design time a key found by ibo11a4 is
/// saved into the context.
/// </summary>
internal class BankstatementExtraValues : LicenseProvider {
public override License GetLicense(LicenseContext context, Type type, Object instance, bool allowExceptions) {
int rt = 0;
ibo11by lobj = null;
if (context == null) {
return lobj;
}
if (context.UsageMode == LicenseUsageMode.Runtime) {
string key = context.GetSavedLicenseKey(type, null);
if (key == null && Assembly.GetEntryAssembly() == null) {
key = ibo11a4.a(11, type, ref rt);
}
if (key != null) {
lobj = new ibo11by(ibo11b3.b(ibo11n.a(key + "\0")));
}
ibo11a4.a(11, type, lobj);
if (lobj != null) {
return lobj;
}
}
string tlk = null;
try { tlk = ibo11a4.a(11, type, ref rt); } catch (Exception) {}
if (tlk != null) {
context.SetSavedLicenseKey(type, tlk);
}
return new ibo11by(null);
}
}
}
#pragma warning restore 1591
