using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace CALRIVEX.control.GUI.ARPanel
{
    /// <summary>
    /// Result list of the alarm log search (ClsAlarmlog's XML, at most 1000 rows).
    /// </summary>
    public partial class ARResultPanelPart : UserControl
    {
        /// <summary>The close button was pressed; the controller hides the result panels.</summary>
        public event EventHandler onCloseWindow;

        private List<AlarmLogItem> m_items = new List<AlarmLogItem>();
        private CultureInfo m_culture = CultureInfo.CurrentCulture;
        private int m_dayType;
        private int m_timeType;

        public ARResultPanelPart()
        {
            this.InitializeComponent();
        }

        public void setCulture(int langType)
        {
            m_culture = ResultLogFormat.CultureOf(langType);
            ShowItems();
        }

        public void SetDayFormat(int dayType, int timeType)
        {
            m_dayType = dayType;
            m_timeType = timeType;
            ShowItems();
        }

        public void VisibleChangeResultWindow(bool visible)
        {
            this.Visibility = visible ? Visibility.Visible : Visibility.Hidden;
        }

        /// <summary>Shows or hides the "searching" line above the list.</summary>
        public void InfoVisibleChange(Visibility visibility)
        {
            lblInfo.Visibility = visibility;
        }

        public void Clear()
        {
            m_items = new List<AlarmLogItem>();
            ShowItems();
        }

        /// <summary>
        /// Shows the rows of a finished search and ends the "searching" line. A search that reached
        /// no server ("") or failed to build its result (null) shows no rows.
        /// </summary>
        public void AddItemOfResultData(string resultXml)
        {
            m_items = AlarmLogItem.Parse(resultXml);
            lblInfo.Visibility = Visibility.Hidden;
            ShowItems();
        }

        private void ShowItems()
        {
            foreach (AlarmLogItem item in m_items)
            {
                item.Time = ResultLogFormat.FormatTime(item.DateTime, m_dayType, m_timeType, m_culture);
            }
            listResult.ItemsSource = null;
            listResult.ItemsSource = m_items;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            if (onCloseWindow != null)
                onCloseWindow(this, EventArgs.Empty);
        }
    }
}
