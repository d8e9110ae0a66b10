/*
 * Checks the clock once a second with a Windows Forms timer and raises the global DateChanged
 * event when the calendar day changes. The timer starts in the constructor, and its ticks run on
 * the UI thread.
 */
using System;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.SmartClient.Library;
using System.Windows.Forms;

namespace VELTEVIA.Shell
{
	public class VELTEVIAWorkItemController : WorkItemController
	{
		[EventPublication("DateChanged", PublicationScope.Global)]
		public event EventHandler<EventArgs> DateChanged;

		public VELTEVIAWorkItemController()
		{
			dateChangedTimer = new Timer();
			dateChangedTimer.Interval = 1000;
			dateChangedTimer.Tick +=new EventHandler(dateChangedTimer_Tick);
			lastDateTime = DateTime.Today;

			dateChangedTimer.Start();
		}

		private void dateChangedTimer_Tick(object sender, EventArgs e)
		{
			// For example, a tick at 23:59:59 stores that day, and the next tick after midnight
			// sees a new day and raises the event once.
			if (DateTime.Today.Date != lastDateTime.Date)
				OnDateChanged(EventArgs.Empty);

			// Updating the stored day after each comparison stops later ticks on the same day from
			// raising the event again.
			lastDateTime = DateTime.Today;
		}

		protected virtual void OnDateChanged(EventArgs eventArgs)
		{
			if (DateChanged != null)
				DateChanged(this, eventArgs);
		}

		Timer dateChangedTimer;
		DateTime lastDateTime;
	}
}
