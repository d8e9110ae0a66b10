/*
 * Subclasses the Infragistics UltraTextEditor without adding behavior, and its constructor is
 * empty.
 */
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

namespace VELTEVIA.RegisterModule.WorkItems.Register
{
	class UltraTextEditorCustom : UltraTextEditor
	{
		public UltraTextEditorCustom()
		{
		}
	}
}
