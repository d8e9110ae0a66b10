/*
 * Presenter for the payee rules editor view; the constructor only stores the given view.
 */
using Microsoft.Practices.SmartClient.Library;

namespace VELTEVIA.RegisterModule.WorkItems.Register
{
    public class PayeeRulesEditorPresenter : Presenter< IPayeeRulesEditorForm >
    {
        public PayeeRulesEditorPresenter( IPayeeRulesEditorForm view )
        {
            View = view;
        }
    }
}
