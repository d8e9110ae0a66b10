using System.Drawing;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;


namespace VELTEVIA
{
  /// <summary>
  /// Helpers for extending the shell through the composite UI's extension sites and commands.
  /// </summary>
  public static class CabUtilities
  {
    /// <summary>
    /// Adds a menu item to <paramref name="site"/> and, when a command name is given, makes the
    /// item an invoker of that command of <paramref name="workItem"/>.
    /// </summary>
    /// <param name="workItem">The work item whose command the item invokes.</param>
    /// <param name="site">The extension site (a menu or a menu item's drop-down) to add to.</param>
    /// <param name="text">The item's text.</param>
    /// <param name="command">The command's name, or null for an item that invokes none.</param>
    /// <param name="image">The item's image, or null.</param>
    /// <param name="shortcut">The item's shortcut keys, or Keys.None.</param>
    /// <returns>The item added.</returns>
    public static ToolStripMenuItem AddMenuItem(WorkItem workItem, UIExtensionSite site, string text, string command, Image image, Keys shortcut)
    {
      ToolStripMenuItem item = new ToolStripMenuItem(text, image);
      if (shortcut != Keys.None)
        item.ShortcutKeys = shortcut;

      site.Add(item);

      if (command != null)
        workItem.Commands[command].AddInvoker(item, "Click");

      return item;
    }
  }
}
