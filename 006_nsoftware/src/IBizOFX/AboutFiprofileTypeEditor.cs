/*
 * A design-time property editor that shows a modal about box for component 43, with text fetched
 * through LicenseHelper.GetAboutText, or LicenseHelper's error message when that call reports a
 * nonzero error code.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using nsoftware.core;
#pragma warning disable 1591

namespace nsoftware.IBizOFX {
[ComVisible(false)]
public class AboutFiprofileTypeEditor : UITypeEditor {
#region Properties

#endregion
#region Methods
public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value) {
int rtErr = 0;
string textString = null;
#pragma warning disable 219
// Any exception from the lookup is swallowed, so textString can stay null; only a nonzero rtErr
// replaces it with an error message.
try {textString = LicenseHelper.GetAboutText(43, (Type) null, ref rtErr, ref textString, false);} catch (Exception e) {}
#pragma warning restore 219
if (rtErr != 0) {
textString = LicenseHelper.GetErrorMessage(rtErr);
}
AboutBox AboutBox1 = new AboutBox(textString);
AboutBox1.ShowDialog();
return "";
}

public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
// The ellipsis-style modal editor is offered only when a concrete object is being edited;
// otherwise the base UITypeEditor style is used.
if ((context != null) && (context.Instance != null)) {
return UITypeEditorEditStyle.Modal;
} else {
return base.GetEditStyle(context);
}
}


#endregion
#region Constructors
#endregion
}
}
#pragma warning restore 1591
