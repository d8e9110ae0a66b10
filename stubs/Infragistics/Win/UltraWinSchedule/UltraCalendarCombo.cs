// A plain stand-in for the Infragistics control suite, which cannot be had. Written from the
// program's calls; it holds only the members that the projects here use.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinSchedule.CalendarCombo;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// A date picker on the standard one (short date format). <see cref="Value"/> is the date
    /// as an object; ValueChanged is the picker's.
    /// </summary>
    public class UltraCalendarCombo : DateTimePicker, ISupportInitialize
    {
        readonly DateButtonsCollection dateButtons = new DateButtonsCollection();

        /// <summary>
        /// Creates the control.
        /// </summary>
        public UltraCalendarCombo()
        {
            this.Format = DateTimePickerFormat.Short;
        }

        /// <summary>
        /// The buttons of the drop-down. Kept only.
        /// </summary>
        public DateButtonsCollection DateButtons
        {
            get { return this.dateButtons; }
        }

        /// <summary>
        /// The height when not sized to its contents. Kept only.
        /// </summary>
        public int NonAutoSizeHeight { get; set; }

        /// <summary>
        /// Whether the application-wide style applies. Kept only.
        /// </summary>
        public bool UseAppStyling { get; set; } = true;

        /// <summary>
        /// The date shown (a DateTime). Setting null, anything that is not a date, or a date
        /// outside MinDate to MaxDate leaves the date unchanged.
        /// </summary>
        public new object Value
        {
            get { return base.Value; }
            set
            {
                if (value is DateTime)
                {
                    DateTime date = (DateTime)value;
                    if (date >= this.MinDate && date <= this.MaxDate)
                    {
                        base.Value = date;
                    }
                }
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
