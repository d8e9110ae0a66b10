using System.Windows.Forms;

namespace VELTEVIA.ReportsModule
{
   /// <summary>
   /// The reports' panel in the navigation pane, under its button; the module controller that
   /// made it runs the reports when the button is clicked.
   /// </summary>
   public class ReportsPanel : UserControl
   {
      readonly ModuleController controller;

      public ReportsPanel(ModuleController controller)
      {
         this.controller = controller;
      }
   }
}
