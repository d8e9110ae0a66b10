/*
 * Declares a form contract with one cancellable hook before category editing ends.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace VELTEVIA.RegisterModule.WorkItems.Register
{
	public interface ITransactionSplitterForm
	{
		void BeforeExitEditMode_Category(CancelEventArgs e);
	}
}
