using System.Windows.Forms;

namespace VELTEVIA.RegisterModule.WorkItems.Register
{
    /// <summary>
    /// The register's panel in the navigation pane, under its button; the module controller
    /// that made it runs the register when the button is clicked.
    /// </summary>
    public class RegisterPanel : UserControl
    {
        private readonly ModuleController controller;

        public RegisterPanel(ModuleController controller)
        {
            this.controller = controller;
        }
    }
}
