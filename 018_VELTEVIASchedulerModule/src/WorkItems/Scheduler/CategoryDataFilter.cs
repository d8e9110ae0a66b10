/*
 * Formats values for an Infragistics editor and feeds the scheduler view its package. When data
 * goes to the editor, a SubCategory is shown as its ToString text and any other non-null,
 * non-string value is shown as empty text. The presenter loads the data manager's current package
 * into the view when the view is ready, and again whenever CurrentPackageManager changes.
 */
using System;
using System.Text;
using Infragistics.Win;
using VELTEVIA.Data;

namespace VELTEVIA.SchedulerModule.WorkItems.Scheduler
{
	class CategoryDataFilter : IEditorDataFilter
	{
		#region IEditorDataFilter Members

		object IEditorDataFilter.Convert(EditorDataFilterConvertArgs args)
		{
			switch(args.Direction)
			{
				case ConversionDirection.DataToEditor:
					// Null and string values leave Handled unset, so the editor keeps the raw
					// value.
					if (args.Value == null || args.Value is string)
						break;
					
					args.Handled = true;
					SubCategory s = args.Value as SubCategory;
					if (s != null)
						return s.ToString();
					// An object of any other type, such as an int, is shown as blank.
					return "";
			}

			return null;
		}

		#endregion
	}
}

namespace VELTEVIA.SchedulerModule
{
	public class SchedulerViewPresenter : Microsoft.Practices.SmartClient.Library.Presenter<VELTEVIA.SchedulerModule.ISchedulerView>
	{
		private VELTEVIA.DataAccess.IDataManagerService dataManager;
		public SchedulerViewPresenter(VELTEVIA.DataAccess.IDataManagerService dataManager)
		{
			this.dataManager = dataManager;
			this.dataManager.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(DataManager_PropertyChanged);
		}

		public override void OnViewReady()
		{
			base.OnViewReady();

			RefreshViewPackage();

		}

		private void DataManager_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "CurrentPackageManager")
				RefreshViewPackage();
		}

		private void RefreshViewPackage()
		{
			// If either level is missing, the view is given null instead.
			if (dataManager.CurrentPackageManager != null && dataManager.CurrentPackageManager.Package != null)
			{
				View.LoadPackage(dataManager.CurrentPackageManager.Package);
			}
			else
				View.LoadPackage(null);
		}

	}
}
