/*
 * Wraps every smart part activation, close, hide and show in a redraw freeze, so the workspace
 * paints once after the base operation ends. A counter lets freezes nest, and each finally block
 * releases the freeze even when the base call throws.
 */
using System;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.WinForms;
using System.Runtime.InteropServices;


namespace CABUtilities
{
  /// <summary>
  /// A DeckWorkspace that suppresses repainting while smart parts are activated, shown, hidden or closed
  /// </summary>
  public class DeckWorkspaceEx   : DeckWorkspace
  {
    const int WM_SETREDRAW      = 0x000B;
    int       freezePainting    = 0;

    [DllImport("User32")]
    private extern static 
    bool      SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);


    protected void FreezePaintingOn()
    {
      // Without a handle or while hidden, nothing is frozen or counted.
      if (IsHandleCreated && Visible)
      {
        // Only the step from zero to one turns redraw off. For example, 0→1 sends the message and
        // 1→2 only counts.
        if (freezePainting++ == 0)
        {
          SendMessage(Handle, WM_SETREDRAW, 0, 0); 
        }
      }
    }

    protected void FreezePaintingOff()
    {
      if (freezePainting > 0)
      {
        // Redraw returns only when the last freeze is released. Invalidate(true) then repaints the
        // workspace and its children, since changes made while frozen were not drawn.
        if (--freezePainting == 0)
        {
          SendMessage(Handle, WM_SETREDRAW, 1, 0); 
          Invalidate(true); 
        }
      }
    }


    protected override void OnActivate(Control smartPart)
    {
      FreezePaintingOn();
      try
      {
        base.OnActivate (smartPart);
      }
      finally
      {
        FreezePaintingOff();
      }
    }

    protected override void OnClose(Control smartPart)
    {
      FreezePaintingOn();
      try
      {
        base.OnClose(smartPart);
      }
      finally
      {
        FreezePaintingOff();
      } 
    }

    protected override void OnHide(Control smartPart)
    {
      FreezePaintingOn();
      try
      {
        base.OnHide(smartPart);
      }
      finally
      {
        FreezePaintingOff();
      }
    }

    protected override void OnShow(Control smartPart, SmartPartInfo smartPartInfo)
    {
      FreezePaintingOn();
      try
      {
        base.OnShow(smartPart, smartPartInfo);
      }
      finally
      {
        FreezePaintingOff();
      }
    }
  }

}
