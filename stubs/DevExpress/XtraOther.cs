// Stand-in for DevExpress.XtraTab, .XtraWizard, .XtraCharts, .XtraLayout and .XtraPrinting: tab pages are plain
// TabPages, the wizard shows one page at a time with Back/Next/Finish/Cancel buttons, and a chart lists its series
// values as text. Only the members DataWriter calls are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; private set; }
        public XtraTabPage Page { get; private set; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private XtraTabPage previous;

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set { if (value != null && TabPages.Contains(value)) SelectedTab = value; }
        }

        public event TabPageChangedEventHandler SelectedPageChanged;

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(previous, SelectedTabPage));
            previous = SelectedTabPage;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Tab page; a page that is not PageVisible is taken out of its tab control and put back in order.</summary>
    public class XtraTabPage : TabPage
    {
        private bool pageVisible = true;
        private XtraTabControl owner;
        private int ownerIndex;

        public bool PageVisible
        {
            get { return pageVisible; }
            set
            {
                if (pageVisible == value) return;
                pageVisible = value;
                if (!value)
                {
                    owner = Parent as XtraTabControl;
                    if (owner != null)
                    {
                        ownerIndex = owner.TabPages.IndexOf(this);
                        owner.TabPages.Remove(this);
                    }
                }
                else if (owner != null)
                {
                    owner.TabPages.Insert(Math.Min(ownerIndex, owner.TabPages.Count), this);
                    owner = null;
                }
            }
        }
    }
}

namespace DevExpress.XtraWizard
{
    public enum Direction { Forward, Backward }
    public enum WizardStyle { Wizard97, WizardAero }

    public class WizardCommandButtonClickEventArgs : EventArgs
    {
        public WizardCommandButtonClickEventArgs(BaseWizardPage page) { Page = page; }
        public BaseWizardPage Page { get; private set; }
        public bool Handled { get; set; }
    }

    public delegate void WizardCommandButtonClickEventHandler(object sender, WizardCommandButtonClickEventArgs e);

    public class WizardPageChangedEventArgs : EventArgs
    {
        public WizardPageChangedEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction) { PrevPage = prevPage; Page = page; Direction = direction; }
        public BaseWizardPage PrevPage { get; private set; }
        public BaseWizardPage Page { get; private set; }
        public Direction Direction { get; private set; }
    }

    public delegate void WizardPageChangedEventHandler(object sender, WizardPageChangedEventArgs e);

    public class WizardPageChangingEventArgs : CancelEventArgs
    {
        public WizardPageChangingEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction) { PrevPage = prevPage; Page = page; Direction = direction; }
        public BaseWizardPage PrevPage { get; private set; }
        public BaseWizardPage Page { get; set; }
        public Direction Direction { get; private set; }
    }

    public delegate void WizardPageChangingEventHandler(object sender, WizardPageChangingEventArgs e);

    public class WizardPageValidatingEventArgs : EventArgs
    {
        public WizardPageValidatingEventArgs(Direction direction) { Direction = direction; Valid = true; }
        public Direction Direction { get; private set; }
        public bool Valid { get; set; }
        public string ErrorText { get; set; }
    }

    public delegate void WizardPageValidatingEventHandler(object sender, WizardPageValidatingEventArgs e);

    public class BaseWizardPage : Panel
    {
        public BaseWizardPage() { AllowBack = AllowNext = AllowCancel = AllowFinish = true; }

        public bool AllowBack { get; set; }
        public bool AllowNext { get; set; }
        public bool AllowCancel { get; set; }
        public bool AllowFinish { get; set; }
        public string DescriptionText { get; set; }

        public event WizardPageValidatingEventHandler PageValidating;

        internal bool Validate(Direction direction, out string errorText)
        {
            var e = new WizardPageValidatingEventArgs(direction);
            PageValidating?.Invoke(this, e);
            errorText = e.ErrorText;
            return e.Valid;
        }
    }

    public class WizardPage : BaseWizardPage { }
    public class WelcomeWizardPage : BaseWizardPage { }
    public class CompletionWizardPage : BaseWizardPage { }

    public class WizardPageCollection : CollectionBase
    {
        public BaseWizardPage this[int index] { get { return (BaseWizardPage)List[index]; } }
        public int IndexOf(BaseWizardPage page) { return List.IndexOf(page); }
        public void AddRange(BaseWizardPage[] pages) { foreach (var p in pages) List.Add(p); }
    }

    /// <summary>Shows one page at a time; Next/Back raise the page events, Finish and Cancel close the hosting form.</summary>
    public class WizardControl : UserControl, ISupportInitialize
    {
        private BaseWizardPage selectedPage;
        private readonly Button btnBack = new Button { Text = "< Back" };
        private readonly Button btnNext = new Button { Text = "Next >" };
        private readonly Button btnCancel = new Button { Text = "Cancel" };

        public WizardControl()
        {
            Pages = new WizardPageCollection();
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnNext, btnBack });
            Controls.Add(buttons);
            btnBack.Click += (s, e) => GoBack();
            btnNext.Click += (s, e) => GoNext();
            btnCancel.Click += (s, e) => Cancel();
        }

        public WizardPageCollection Pages { get; private set; }
        public WizardStyle WizardStyle { get; set; }

        public event WizardPageChangingEventHandler SelectedPageChanging;
        public event WizardPageChangedEventHandler SelectedPageChanged;
        public event WizardCommandButtonClickEventHandler NextClick;
        public event WizardCommandButtonClickEventHandler PrevClick;
        public event CancelEventHandler FinishClick;
        public event CancelEventHandler CancelClick;

        public BaseWizardPage SelectedPage
        {
            get { return selectedPage ?? (Pages.Count > 0 ? Pages[0] : null); }
            set { ShowPage(value); }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is BaseWizardPage)
            {
                e.Control.Dock = DockStyle.Fill;
                e.Control.BringToFront();
                e.Control.Visible = e.Control == SelectedPage;
            }
        }

        private bool IsLast(BaseWizardPage page)
        {
            return page is CompletionWizardPage || Pages.IndexOf(page) == Pages.Count - 1;
        }

        private void ShowPage(BaseWizardPage page)
        {
            selectedPage = page;
            foreach (BaseWizardPage p in Pages) p.Visible = p == page;
            btnBack.Enabled = page != null && Pages.IndexOf(page) > 0 && page.AllowBack;
            btnNext.Text = page != null && IsLast(page) ? "Finish" : "Next >";
            btnNext.Enabled = page == null || (IsLast(page) ? page.AllowFinish : page.AllowNext);
            btnCancel.Enabled = page == null || page.AllowCancel;
        }

        private void Move(Direction direction)
        {
            BaseWizardPage current = SelectedPage;
            int index = Pages.IndexOf(current) + (direction == Direction.Forward ? 1 : -1);
            if (index < 0 || index >= Pages.Count) return;
            var changing = new WizardPageChangingEventArgs(current, Pages[index], direction);
            SelectedPageChanging?.Invoke(this, changing);
            if (changing.Cancel || changing.Page == null) return;
            ShowPage(changing.Page);
            SelectedPageChanged?.Invoke(this, new WizardPageChangedEventArgs(current, changing.Page, direction));
        }

        public void GoBack()
        {
            var e = new WizardCommandButtonClickEventArgs(SelectedPage);
            PrevClick?.Invoke(this, e);
            if (!e.Handled) Move(Direction.Backward);
        }

        public void GoNext()
        {
            BaseWizardPage current = SelectedPage;
            if (current == null) return;
            if (IsLast(current))
            {
                Finish();
                return;
            }
            var e = new WizardCommandButtonClickEventArgs(current);
            NextClick?.Invoke(this, e);
            if (e.Handled) return;
            string error;
            if (!current.Validate(Direction.Forward, out error))
            {
                if (!string.IsNullOrEmpty(error)) MessageBox.Show(FindForm(), error);
                return;
            }
            Move(Direction.Forward);
        }

        private void Finish()
        {
            var e = new CancelEventArgs();
            FinishClick?.Invoke(this, e);
            if (!e.Cancel) CloseForm(DialogResult.OK);
        }

        private void Cancel()
        {
            var e = new CancelEventArgs();
            CancelClick?.Invoke(this, e);
            if (!e.Cancel) CloseForm(DialogResult.Cancel);
        }

        private void CloseForm(DialogResult result)
        {
            Form form = FindForm();
            if (form == null || form.IsDisposed || !form.Visible) return;
            if (form.Modal) form.DialogResult = result;
            else form.Close();
        }

        public void BeginInit() { }

        public void EndInit() { ShowPage(SelectedPage); }
    }
}

namespace DevExpress.XtraCharts
{
    public enum LegendAlignmentHorizontal { Left, Center, Right, LeftOutside, RightOutside }
    public enum LegendAlignmentVertical { Top, Center, Bottom, TopOutside, BottomOutside }
    public enum LegendDirection { TopToBottom, BottomToTop, LeftToRight, RightToLeft }

    public class Legend
    {
        public LegendAlignmentHorizontal AlignmentHorizontal { get; set; }
        public LegendAlignmentVertical AlignmentVertical { get; set; }
        public LegendDirection Direction { get; set; }
        public DefaultBoolean Visibility { get; set; }
    }

    public class ChartTitle
    {
        public string Text { get; set; }
    }

    public class ChartTitleCollection : CollectionBase
    {
        public ChartTitle this[int index] { get { return (ChartTitle)List[index]; } }
        public void AddRange(ChartTitle[] titles) { foreach (var t in titles) List.Add(t); }
    }

    public class AxisTitle
    {
        public string Text { get; set; }
        public DefaultBoolean Visibility { get; set; }
    }

    public class NumericScaleOptions
    {
        public bool AutoGrid { get; set; }
    }

    public class Axis
    {
        public Axis() { Title = new AxisTitle(); NumericScaleOptions = new NumericScaleOptions(); }
        public AxisTitle Title { get; private set; }
        public NumericScaleOptions NumericScaleOptions { get; private set; }
        public string VisibleInPanesSerializable { get; set; }
    }

    public class Diagram { }

    public class XYDiagram : Diagram, ISupportInitialize
    {
        public XYDiagram() { AxisX = new Axis(); AxisY = new Axis(); }
        public Axis AxisX { get; private set; }
        public Axis AxisY { get; private set; }
        public bool EnableAxisXScrolling { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SeriesViewBase : ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LineSeriesView : SeriesViewBase { }
    public class PieSeriesView : SeriesViewBase { }

    public class SeriesLabelBase : ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class PieSeriesLabel : SeriesLabelBase
    {
        public int LineLength { get; set; }
        public string TextPattern { get; set; }
    }

    /// <summary>A series bound to a list: one point per item, argument and value read from the named members.</summary>
    public class Series : ISupportInitialize
    {
        public Series() { ValueDataMembers = new ValueDataMemberCollection(); }

        public string Name { get; set; }
        public SeriesViewBase View { get; set; }
        public SeriesLabelBase Label { get; set; }
        public object DataSource { get; set; }
        public string ArgumentDataMember { get; set; }
        public ValueDataMemberCollection ValueDataMembers { get; private set; }

        internal IEnumerable<KeyValuePair<string, string>> Points()
        {
            IList list = DataSource == null ? null : ListBindingHelper.GetList(DataSource) as IList;
            if (list == null) yield break;
            foreach (object item in list)
            {
                PropertyDescriptorCollection props = TypeDescriptor.GetProperties(item);
                object arg = ArgumentDataMember == null ? null : props.Find(ArgumentDataMember, false)?.GetValue(item);
                string values = string.Join(", ", ValueDataMembers.Select(m => Convert.ToString(props.Find(m, false)?.GetValue(item))));
                yield return new KeyValuePair<string, string>(Convert.ToString(arg), values);
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ValueDataMemberCollection : List<string>
    {
        public new void AddRange(IEnumerable<string> members)
        {
            Clear();
            base.AddRange(members);
        }
    }

    /// <summary>Chart stand-in: draws its titles and, per series, one "argument: value" line per point.</summary>
    public class ChartControl : Control, ISupportInitialize
    {
        private Series[] series = new Series[0];

        public ChartControl()
        {
            Titles = new ChartTitleCollection();
            Legend = new Legend();
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }

        public ChartTitleCollection Titles { get; private set; }
        public Legend Legend { get; private set; }
        public Diagram Diagram { get; set; }

        public Series[] SeriesSerializable
        {
            get { return series; }
            set { series = value ?? new Series[0]; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            float y = 2;
            using (var brush = new SolidBrush(ForeColor))
            {
                foreach (ChartTitle t in Titles) { e.Graphics.DrawString(t.Text, Font, brush, 2, y); y += Font.Height + 2; }
                foreach (Series s in series)
                    foreach (var p in s.Points()) { e.Graphics.DrawString(p.Key + ": " + p.Value, Font, brush, 10, y); y += Font.Height; }
            }
        }

        public void BeginInit() { }
        public void EndInit() { Invalidate(); }
    }
}

namespace DevExpress.XtraCharts.Native
{
    public static class ChartDebug { }
}

namespace DevExpress.XtraLayout
{
    public class OptionsItemText
    {
        public int TextToControlDistance { get; set; }
    }

    public class LayoutControlGroup : Component, ISupportInitialize
    {
        public LayoutControlGroup() { OptionsItemText = new OptionsItemText(); }

        public string Name { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public bool TextVisible { get; set; }
        public bool GroupBordersVisible { get; set; }
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public OptionsItemText OptionsItemText { get; private set; }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraPrinting
{
    public enum TextExportMode { Value, Text }
}
