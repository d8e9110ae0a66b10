// A plain stand-in for the Infragistics control suite, which cannot be had. Written from the
// program's calls; it holds only the members that the projects here use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
    /// <summary>
    /// A date editor: the date is edited as text, and the drop-down shows a month calendar
    /// that puts the picked date into the text.
    /// </summary>
    public class CalendarComboEditor : EditorWithText
    {
        MonthCalendar calendar;

        /// <summary>
        /// Creates the editor.
        /// </summary>
        public CalendarComboEditor()
        {
        }

        /// <summary>
        /// Has a drop-down.
        /// </summary>
        public override bool SupportsDropDown
        {
            get { return true; }
        }

        /// <summary>
        /// True when the text is blank or a date.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                string text = this.CurrentEditText;
                DateTime date;
                return String.IsNullOrEmpty(text) || text.Trim().Length == 0
                    || DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date);
            }
        }

        internal override object GetEditValue()
        {
            object value = base.GetEditValue();
            string text = value as string;
            DateTime date;
            if (text != null && DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
            {
                return date;
            }
            return value;
        }

        internal override Control CreateDropDownControl()
        {
            this.calendar = new MonthCalendar();
            this.calendar.MaxSelectionCount = 1;
            DateTime date;
            if (DateTime.TryParse(this.TextBox.Text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
            {
                this.calendar.SetDate(date);
            }
            this.calendar.DateSelected += this.Calendar_DateSelected;
            this.calendar.Size = this.calendar.PreferredSize;
            return this.calendar;
        }

        internal override void HideDropDown()
        {
            base.HideDropDown();
            this.calendar = null;
        }

        void Calendar_DateSelected(object sender, DateRangeEventArgs e)
        {
            this.SetTextAsTyped(e.Start.ToShortDateString());
            this.CloseUp();
        }
    }

    /// <summary>
    /// A button of a calendar combo's drop-down (such as "Today"). Kept only.
    /// </summary>
    public class DateButton
    {
        /// <summary>
        /// Creates the button.
        /// </summary>
        public DateButton()
        {
        }
    }

    /// <summary>
    /// The buttons of a calendar combo's drop-down.
    /// </summary>
    public class DateButtonsCollection : IEnumerable
    {
        readonly List<DateButton> buttons = new List<DateButton>();

        /// <summary>
        /// Adds a button and returns its position.
        /// </summary>
        public int Add(DateButton button)
        {
            this.buttons.Add(button);
            return this.buttons.Count - 1;
        }

        /// <summary>
        /// The number of buttons.
        /// </summary>
        public int Count
        {
            get { return this.buttons.Count; }
        }

        /// <summary>
        /// Enumerates the buttons.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return this.buttons.GetEnumerator();
        }
    }
}
