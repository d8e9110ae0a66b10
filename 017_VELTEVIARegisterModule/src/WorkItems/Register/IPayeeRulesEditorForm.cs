/*
 * Declares a single form hook that receives CancelEventArgs as category editing is about to end.
 */
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.SmartParts;
using VELTEVIA.Data;

namespace VELTEVIA.RegisterModule.WorkItems.Register
{
	public interface IPayeeRulesEditorForm {
		/// <summary>
		/// The Cancel flag on e lets an implementer signal that leaving edit mode should not
		/// proceed.
		/// </summary>
		void BeforeExitEditMode_Category(System.ComponentModel.CancelEventArgs e);
	}
}
