using System;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;

namespace CALRIVEX.control.GUI.FRPanel
{
    /// <summary>
    /// 火災アクセス情報表示項目コントロールクラス
    /// </summary>
    public partial class FireCounters : UserControl
    {
        #region メンバ

        /// <summary>
        /// 火災数
        /// </summary>
        private long _AlarmCount;
        /// <summary>
        /// プレ火災数
        /// </summary>
        private long _PreAlarmCount;
        /// <summary>
        /// 異常数
        /// </summary>
        private long _FaultCount;
        /// <summary>
        /// 動作数
        /// </summary>
        private long _InterlockingCount;

        #endregion

        #region プロパティ

        /// <summary>
        /// 火災数を取得もしくは設定する
        /// </summary>
        public long AlarmCount
        {
            get
            {
                return _AlarmCount;
            }
            set
            {
                // The field is set before the label refresh because the marshalled lambda reads
                // the field, not the value passed in.
                _AlarmCount = value;
                //更新値設定を誘発する//
                UpdateAlarmCount();
            }
        }
        /// <summary>
        /// プレ火災数を取得もしくは設定する
        /// </summary>
        public long PreAlarmCount
        {
            get
            {
                return _PreAlarmCount;
            }
            set
            {
                _PreAlarmCount = value;
                //更新値設定を誘発する//
                UpdatePreAlarmCount();
            }
        }
        /// <summary>
        /// 動作数を取得もしくは設定する
        /// </summary>
        public long InterlockingCount
        {
            get
            {
                return _InterlockingCount;
            }
            set
            {
                _InterlockingCount = value;
                //更新値設定を誘発する//
                UpdateInterlockingCount();
            }
        }
        /// <summary>
        /// 異常数を取得もしくは設定する
        /// </summary>
        public long FaultCount
        {
            get
            {
                return _FaultCount;
            }
            set
            {
                _FaultCount = value;
                //更新値設定を誘発する//
                UpdateFaultCount();
            }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FireCounters()
        {
            // Labels start at "0" in XAML and the fields are zeroed here, so the two agree until
            // the first set.
            InitializeComponent();

            _AlarmCount = 0;
            _PreAlarmCount = 0;
            _FaultCount = 0;
            _InterlockingCount = 0;
        }

        #endregion

        #region コントロール更新

        /// <summary>
        /// 火災数表示項目を更新する
        /// </summary>
        private void UpdateAlarmCount()
        {
            // Callers may set counts from any thread. Off the UI thread the label update runs
            // synchronously through the dispatcher, so the setter does not return until the label
            // shows the value.
            if (this.Dispatcher.CheckAccess())
            {
                UpdateLabelContent(lblFireAlarmCount, _AlarmCount);
                return;
            }

            // The lambda reads _AlarmCount when it runs, so a set arriving from another thread
            // before then shows that later value instead.
            Action doit = () => { UpdateLabelContent(lblFireAlarmCount, _AlarmCount); };
            // Invoke(Action, DispatcherPriority)	Executes the specified delegate with the specified arguments synchronously on the Dispatcher thread, with the specified priority. 
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, doit);
        }
        /// <summary>
        /// 指定されたラベルの表示項目に値を設定する
        /// </summary>
        /// <param name="lbl"></param>
        /// <param name="value"></param>
        private void UpdateLabelContent(Label lbl, long value)
        {
            // Plain ToString under the current culture, with no grouping separators.
            lbl.Content = value.ToString();
        }

        /// <summary>
        /// プレ火災数表示項目を更新する
        /// </summary>
        private void UpdatePreAlarmCount()
        {
            if (this.Dispatcher.CheckAccess())
            {
                UpdateLabelContent(lblPreAlarmCount, _PreAlarmCount);
                return;
            }

            Action doit = () => { UpdateLabelContent(lblPreAlarmCount, _PreAlarmCount); };
            // Invoke(Action, DispatcherPriority)	Executes the specified delegate with the specified arguments synchronously on the Dispatcher thread, with the specified priority. 
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, doit);
        }

        /// <summary>
        /// 動作数表示項目を更新する
        /// </summary>
        private void UpdateInterlockingCount()
        {
            if (this.Dispatcher.CheckAccess())
            {
                UpdateLabelContent(lblInterlockingCount, _InterlockingCount);
                return;
            }

            Action doit = () => { UpdateLabelContent(lblInterlockingCount, _InterlockingCount); };
            // Invoke(Action, DispatcherPriority)	Executes the specified delegate with the specified arguments synchronously on the Dispatcher thread, with the specified priority. 
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, doit);
        }

        /// <summary>
        /// 異常数表示項目を更新する
        /// </summary>
        private void UpdateFaultCount()
        {
            if (this.Dispatcher.CheckAccess())
            {
                UpdateLabelContent(lblFaultCount, _FaultCount);
                return;
            }

            Action doit = () => { UpdateLabelContent(lblFaultCount, _FaultCount); };
            // Invoke(Action, DispatcherPriority)	Executes the specified delegate with the specified arguments synchronously on the Dispatcher thread, with the specified priority. 
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, doit);
        }

        #endregion
    }
}
