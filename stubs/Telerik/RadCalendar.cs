// Stand-in for Telerik WinControls' RadCalendar, on the WinForms MonthCalendar: the selected and focused dates, the
// selectable range, and SelectionChanged when the user picks a date. Theme, header, title and zoom settings are kept
// for the caller but not drawn.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Telerik.WinControls.UI
{
    public class RadCalendar : MonthCalendar, ISupportInitialize
    {
        private DateTime focusedDate;

        public RadCalendar()
        {
            MaxSelectionCount = 1;
        }

        /// <summary>Raised when the user picks a date (not when the code sets one).</summary>
        public event EventHandler SelectionChanged;

        public CultureInfo Culture { get; set; }

        public int HeaderHeight { get; set; }

        public int HeaderWidth { get; set; }

        public string ThemeName { get; set; }

        public ContentAlignment TitleAlign { get; set; }

        public float ZoomFactor { get; set; }

        public DateTime RangeMaxDate
        {
            get { return MaxDate; }
            set { MaxDate = value; }
        }

        public DateTime RangeMinDate
        {
            get { return MinDate; }
            set { MinDate = value; }
        }

        public DateTime SelectedDate
        {
            get { return SelectionStart; }
            set { SetSelectionRange(value, value); }
        }

        /// <summary>The date the calendar shows; it opens on the month that holds it.</summary>
        public DateTime FocusedDate
        {
            get { return focusedDate; }
            set
            {
                focusedDate = value;
                if (value >= MinDate && value <= MaxDate)
                    SetSelectionRange(value, value);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnDateSelected(DateRangeEventArgs drevent)
        {
            base.OnDateSelected(drevent);
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
