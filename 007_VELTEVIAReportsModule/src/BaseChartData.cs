using System;
using VELTEVIA.Data;

namespace VELTEVIA.ReportsModule
{
   public abstract class BaseChartData
   {

      protected DataPackage package;
      bool isDirty;
      bool isActive;
      #region Events

      public event EventHandler DataChanged;
      /// <summary>
      /// Raised after every Refresh so presenters mark themselves dirty and redraw.
      /// </summary>
      protected virtual void OnDataChanged()
      {
         if (this.DataChanged != null)
         {
            DataChanged(this, EventArgs.Empty);
         }
      }

      #endregion

      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="package"></param>
      public BaseChartData(DataPackage package)
      {
         this.package = package;
      }

      public abstract void Refresh();

      public bool IsDirty
      {
         get { return isDirty; }
         protected set {
            isDirty = value;
            //If this view is currently visible, then both refresh and reset the
            //IsDirty flag. Otherwise, it'll stay dirty for it to be refreshed
            //when the view becomes visible.
            if (isDirty && IsActive)
            {
               Refresh();
               isDirty = false;
            }
         }
      }
      public bool IsActive
      {
         get { return isActive; }
         set
         {
            isActive = value;
            if (isActive && IsDirty)
            {
               // The flag is not cleared on this path, so a later activation refreshes again.
               Refresh();
            }
         }
      }

   }
}
