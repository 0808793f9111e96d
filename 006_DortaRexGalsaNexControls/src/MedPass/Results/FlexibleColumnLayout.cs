/*
 * Arranges a subclass's registered child controls in one, two or three columns chosen by the
 * control's width, and reports the height the tallest column needs. Subclasses first register
 * controls in display order: each common control joins the column currently being filled for every
 * layout, and AddBreaker moves one layout on to its next column. ConvertPanelToFlowLayout then
 * moves every registered control into a top-down FlowLayoutPanel, where breakers carry flow breaks
 * and starters set each column's width. After that, each size change picks a layout, shows only
 * that layout's starters and breakers, and sums the heights of available controls per column into
 * OptimalHeight.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.MedPass.Results;

public partial class FlexibleColumnLayout : DortaRex.GalsaNex.Controls.BaseControls.Base
{

    #region properties

    /// <summary>
    /// Width thresholds used by AdoptLayoutToCurrentWidth: up to this value one column is used, and
    /// above _maxWidthForTwoColumn three.
    /// </summary>
    private int _maxWidthForOneColumn;
    private int _maxWidthForTwoColumn;
    private int _optimalHeigth;
    private int _twoColumnAspectRatio;
    /// <summary>
    /// Subtracted once per column from Width before the column widths are split.
    /// </summary>
    private int _offset;
    /// <summary>
    /// Percentages of the usable width for the first and second of three columns; the third takes
    /// whatever is left.
    /// </summary>
    private Tuple<int, int> _threeColumnAspectRatio;
    /// <summary>
    /// Compared before hiding and showing panels, so visibility is only reset when the layout
    /// actually changes.
    /// </summary>
    private LayoutStyle _currentLayout;
    private System.Windows.Forms.FlowLayoutPanel _flp;
    /// <summary>
    /// Every starter and breaker panel in registration order, for all layouts; used to hide them
    /// all before one layout's set is shown.
    /// </summary>
    private List<Control> _allStartersAndBreakers = [];
    private List<Control> _starters = [];
    private List<Control> _breakers = [];
    /// <summary>
    /// Breakers and common controls; all of them get DockStyle.Top once in the flow panel, while
    /// starters keep DockStyle.None.
    /// </summary>
    private List<Control> _allCtlExceptTheFirstInTheColumn = [];
    /// <summary>
    /// Per layout, one list of common controls per column, indexed by column; these lists feed the
    /// height sums.
    /// </summary>
    private Dictionary<LayoutStyle, List<Control>[]> _columnsByLayout = [];
    /// <summary>
    /// Per layout, the panels shown when that layout is active; the one-column layout shows only
    /// its starters.
    /// </summary>
    private Dictionary<LayoutStyle, List<Control>> _startersAndBreakersByLayout = [];
    /// <summary>
    /// Per layout, starters in column order; index i is the panel whose width sets column i.
    /// </summary>
    private Dictionary<LayoutStyle, List<Control>> _startersByLayout = [];
    /// <summary>
    /// Per layout, the index of the column that RegisterCommonCtl currently fills; AddBreaker
    /// raises it by one.
    /// </summary>
    private Dictionary<LayoutStyle, int> _columnToFillByLayout = [];
    /// <summary>
    /// Optional height functions keyed by control, called with the control and the column width it
    /// will get.
    /// </summary>
    private Dictionary<Control, Func<Control, int, int>> _customHeightCalcs = [];

    /// <summary>
    /// Starts true, so AdoptLayoutToCurrentWidth does nothing until a caller sets it to false.
    /// </summary>
    public virtual bool IsHiddenFromView { get; set; } = true;

    [EditorBrowsable(EditorBrowsableState.Always)]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Bindable(true)]
    public int MaxWidthForOneColumn
    {
        get { return _maxWidthForOneColumn; }
        set { _maxWidthForOneColumn = value; }
    }

    [EditorBrowsable(EditorBrowsableState.Always)]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Bindable(true)]
    public int MaxWidthForTwoColumn
    {
        get { return _maxWidthForTwoColumn; }
        set { _maxWidthForTwoColumn = value; }
    }

    /// <summary>
    /// Percentage of the usable width given to the first column in the two-column layout; 50 splits
    /// it evenly.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always)]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Bindable(true)]
    public int TwoColumnAspectRatio
    {
        get { return _twoColumnAspectRatio; }
        set { _twoColumnAspectRatio = value; }
    }

    /// <summary>
    /// Order matters: ConvertPanelToFlowLayout adds controls to the flow panel in this order, so it
    /// is also the on-screen order.
    /// </summary>
    protected List<ControlInfo> _controlInfos = [];

    /// <summary>
    /// Starts at 1, so default(LayoutStyle) is 0 and matches none of the three layouts.
    /// </summary>
    protected enum LayoutStyle
    {
        OneColumn = 1
        , TwoColumn
        , ThreeColumn
    }

    protected enum ControlType
    {
        Common
        , Starter
        , Breaker
    }

    #endregion

    #region ctor

    /// <summary>
    /// Every dictionary must be filled before RegisterFirstStarter, which indexes all three
    /// layouts.
    /// </summary>
    public FlexibleColumnLayout()
    {
        InitializeComponent();

        _maxWidthForOneColumn = 350;
        _maxWidthForTwoColumn = 800;
        _twoColumnAspectRatio = 50;
        _threeColumnAspectRatio = new Tuple<int, int>(33, 33);

        _optimalHeigth = 0;
        _currentLayout = LayoutStyle.OneColumn;

        // Array lengths fix how many columns each layout can fill, which limits how many breakers
        // each layout can take.
        _columnsByLayout.Add(LayoutStyle.OneColumn, new List<Control>[1]);
        _columnsByLayout.Add(LayoutStyle.TwoColumn, new List<Control>[2]);
        _columnsByLayout.Add(LayoutStyle.ThreeColumn, new List<Control>[3]);

        foreach (KeyValuePair<LayoutStyle, List<Control>[]> columnsByLayout in _columnsByLayout)
        {
            for (var iWhichColumn = 0; iWhichColumn < columnsByLayout.Value.Length; iWhichColumn++)
            {
                columnsByLayout.Value[iWhichColumn] = [];
            }
        }

        _columnToFillByLayout.Add(LayoutStyle.OneColumn, 0);
        _columnToFillByLayout.Add(LayoutStyle.TwoColumn, 0);
        _columnToFillByLayout.Add(LayoutStyle.ThreeColumn, 0);

        _startersAndBreakersByLayout.Add(LayoutStyle.OneColumn, []);
        _startersAndBreakersByLayout.Add(LayoutStyle.TwoColumn, []);
        _startersAndBreakersByLayout.Add(LayoutStyle.ThreeColumn, []);

        _startersByLayout.Add(LayoutStyle.OneColumn, []);
        _startersByLayout.Add(LayoutStyle.TwoColumn, []);
        _startersByLayout.Add(LayoutStyle.ThreeColumn, []);

        // The designer's pnlStarter heads the first column in all three layouts; its label moves
        // with it as a child.
        RegisterFirstStarter(pnlStarter);

    }

    #endregion

    #region events

    public event EventHandler OptimalHeigthHasChanged;

    #endregion

    #region computed

    /// <summary>
    /// Each set adjusts the value and raises OptimalHeigthHasChanged with null event args, even
    /// when the height is unchanged.
    /// </summary>
    public int OptimalHeight
    {
        get { return _optimalHeigth; }
        private set
        {
            _optimalHeigth = AdjustOptimalHeight(value);
            OptimalHeigthHasChanged?.Invoke(this, null);
        }
    }

    #endregion

    #region register and map controls

    /// <summary>
    /// Registers the shared first starter in all three layouts, unlike AddStarter, which registers
    /// for a single layout.
    /// </summary>
    protected void RegisterFirstStarter(Control ctl)
    {
        _controlInfos.Add(new ControlInfo(ctl, ControlType.Starter));
        _starters.Add(ctl);

        _startersAndBreakersByLayout[LayoutStyle.OneColumn].Add(ctl);
        _startersAndBreakersByLayout[LayoutStyle.TwoColumn].Add(ctl);
        _startersAndBreakersByLayout[LayoutStyle.ThreeColumn].Add(ctl);

        _startersByLayout[LayoutStyle.OneColumn].Add(ctl);
        _startersByLayout[LayoutStyle.TwoColumn].Add(ctl);
        _startersByLayout[LayoutStyle.ThreeColumn].Add(ctl);

        _allStartersAndBreakers.Add(ctl);
    }

    /// <summary>
    /// The new panel is only registered, not added to any parent; ConvertPanelToFlowLayout places
    /// it later.
    /// </summary>
    protected void AddStarter(LayoutStyle forWhatLayout)
    {
        var pnl = new System.Windows.Forms.Panel();
        _controlInfos.Add(new ControlInfo(pnl, ControlType.Starter));
        _starters.Add(pnl);

        _startersAndBreakersByLayout[forWhatLayout].Add(pnl);
        _startersByLayout[forWhatLayout].Add(pnl);
        _allStartersAndBreakers.Add(pnl);
    }

    /// <summary>
    /// A breaker always comes right before a new starter, so in flow order the break ends one
    /// column and the starter heads the next one.
    /// </summary>
    protected void AddBreaker(LayoutStyle forWhatLayout)
    {
        var pnl = new System.Windows.Forms.Panel();

        _controlInfos.Add(new ControlInfo(pnl, ControlType.Breaker));
        _breakers.Add(pnl);
        _allCtlExceptTheFirstInTheColumn.Add(pnl);

        _allStartersAndBreakers.Add(pnl);

        // Common controls registered after this go into the next column of this layout only; the
        // other layouts keep filling their current column.
        _columnToFillByLayout[forWhatLayout] = _columnToFillByLayout[forWhatLayout] + 1;

        _startersAndBreakersByLayout[forWhatLayout].Add(pnl);

        AddStarter(forWhatLayout);
    }

    /// <summary>
    /// Adds the control to the current column of each layout. If a layout has more breakers than
    /// its array has columns, the index falls outside the array.
    /// </summary>
    protected void RegisterCommonCtl(Control ctl)
    {
        _controlInfos.Add(new ControlInfo(ctl));
        _allCtlExceptTheFirstInTheColumn.Add(ctl);

        foreach (LayoutStyle l in new[] { LayoutStyle.OneColumn, LayoutStyle.TwoColumn, LayoutStyle.ThreeColumn })
        {
            var columnToFill = _columnToFillByLayout[l];
            _columnsByLayout[l][columnToFill].Add(ctl);
        }
    }

    /// <summary>
    /// Registering the same control twice with a height function throws, because Dictionary.Add
    /// rejects duplicate keys.
    /// </summary>
    protected void RegisterCommonCtl(Control ctl, Func<Control, int, int> customHeightCalc)
    {
        RegisterCommonCtl(ctl);
        _customHeightCalcs.Add(ctl, customHeightCalc);
    }

    /// <summary>
    /// Falls back to the control's current Height when no custom function is registered for it.
    /// </summary>
    protected int GetCustomHeigth(Control ctl, int forWidth)
    {
        if (!_customHeightCalcs.ContainsKey(ctl))
            return ctl.Height;

        return _customHeightCalcs[ctl](ctl, forWidth);
    }

    protected void RememberControlAvailability(Control ctl, bool available)
    {
        _controlInfos.FirstOrDefault(x => x.Ctl == ctl)?.SetAvailable(available);
    }

    /// <summary>
    /// Controls that were never registered count as unavailable, so they are left out of every
    /// height sum.
    /// </summary>
    protected bool IsControlAvailable(Control ctl)
    {
        return _controlInfos.FirstOrDefault(x => x.Ctl == ctl)?.IsAvailable ?? false;
    }

    protected class ControlInfo
    {
        public Control Ctl { get; set; }
        public ControlType ControlType { get; set; }
        public bool IsAvailable { get; set; } = true;

        public void SetAvailable(bool available)
        {
            IsAvailable = available;
        }

        public ControlInfo(Control ctl) : this(ctl, ControlType.Common) { }

        public ControlInfo(Control ctl, ControlType controlType)
        {
            this.Ctl = ctl;
            this.ControlType = controlType;
        }
    }
    #endregion

    /// <summary>
    /// Call this once, after all registration. When InDesignMode reports true, nothing moves and
    /// the designer panel stays.
    /// </summary>
    protected void ConvertPanelToFlowLayout()
    {
        if (!InDesignMode(this))
        {
            try
            {
                SuspendLayout();

                _flp = new System.Windows.Forms.FlowLayoutPanel();
                _flp.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;

                pnlForReplacingOnTheFlowLayaout.Dock = DockStyle.None;

                Controls.Add(_flp);

                // Each control is taken from the designer panel and added to the flow panel in
                // registration order, which fixes the order of the columns.
                foreach (var controlInfo in _controlInfos)
                {
                    pnlForReplacingOnTheFlowLayaout.Controls.Remove(controlInfo.Ctl);
                    _flp.Controls.Add(controlInfo.Ctl);
                }

                _flp.Dock = DockStyle.Fill;
                _flp.Margin = new Padding(0);
                _flp.Padding = new Padding(0);

                Controls.Remove(pnlForReplacingOnTheFlowLayaout);
                pnlForReplacingOnTheFlowLayaout.Dispose();

                _starters.ForEach(x => { x.Dock = DockStyle.None; });
                // In a top-down flow a break starts a new column after the breaker; hidden
                // breakers take no part in the flow layout.
                _breakers.ForEach(x => { _flp.SetFlowBreak(x, true); });
                // In a FlowLayoutPanel a Top-docked control stretches to the widest control in its
                // column, which is the width set on the starter.
                _allCtlExceptTheFirstInTheColumn.ForEach(x => { x.Dock = DockStyle.Top; });

                _flp.SizeChanged += flp_SizeChanged;

                _allStartersAndBreakers.ForEach(x => { x.Visible = true; });
                // Every starter and breaker shows now, so no layout is current: the first one (one column too) hides the others.
                _currentLayout = default(LayoutStyle);
                // Starters and breakers get zero margin and zero height, so they shape columns
                // without adding visible space.
                _allStartersAndBreakers.ForEach(x => { x.Margin = new Padding(0); });
                _allStartersAndBreakers.ForEach(x => { x.Height = 0; });

                AdoptLayoutToCurrentWidth();
            }
            finally
            {
                ResumeLayout();
            }
        }
    }

    private void flp_SizeChanged(object sender, EventArgs e)
    {
        AdoptLayoutToCurrentWidth();
    }

    /// <summary>
    /// Example with the default limits: a Width of 801 or more gives three columns, 351 to 800
    /// gives two, and 350 or less gives one.
    /// </summary>
    protected void AdoptLayoutToCurrentWidth()
    {
        if (InDesignMode(this))
            return;

        if (IsHiddenFromView)
            return;

        if (Width > _maxWidthForTwoColumn)
        {
            SetThreeColumnLayout();
            return;
        }

        if (Width > _maxWidthForOneColumn)
        {
            SetTwoColumnLayout();
            return;
        }

        SetOneColumnLayout();

    }

    /// <summary>
    /// Shows only the one-column starters, so every breaker is hidden and all controls flow down a
    /// single column.
    /// </summary>
    private void SetOneColumnLayout()
    {
        try
        {
            SuspendLayout();

            if (_currentLayout != LayoutStyle.OneColumn)
            {
                _allStartersAndBreakers.ForEach(x => { x.Visible = false; });
                _startersByLayout[LayoutStyle.OneColumn].ForEach(x => { x.Visible = true; });
            }

            _currentLayout = LayoutStyle.OneColumn;

            int width = Width - _offset;

            _startersByLayout[LayoutStyle.OneColumn][0].Width = width;

            var availableControls = _columnsByLayout[LayoutStyle.OneColumn][0].Where(x => IsControlAvailable(x)).ToList();

            // The width cap stops wide content from widening the column past the starter.
            availableControls.ForEach(x => { x.MaximumSize = new Size(width, 5000); });

            // Each control counts its custom or actual height plus its vertical margin.
            OptimalHeight = availableControls.Sum(x => GetCustomHeigth(x, width) + x.Margin.Vertical);

        }
        finally
        {
            ResumeLayout();
        }
    }

    /// <summary>
    /// Requires that AddBreaker(LayoutStyle.TwoColumn) was called, because a second starter must
    /// exist at index 1.
    /// </summary>
    private void SetTwoColumnLayout()
    {
        try
        {
            SuspendLayout();

            if (_currentLayout != LayoutStyle.TwoColumn)
            {
                _allStartersAndBreakers.ForEach(x => { x.Visible = false; });
                _startersAndBreakersByLayout[LayoutStyle.TwoColumn].ForEach(x => { x.Visible = true; });
            }

            _currentLayout = LayoutStyle.TwoColumn;

            // Example with Width 600, _offset 0 and ratio 50: width1 = 600 * 50 / 100 = 300 and
            // width2 = 300.
            int width = Width - 2 * _offset;
            int width1 = width * _twoColumnAspectRatio / 100;
            int width2 = width - width1;

            _startersByLayout[LayoutStyle.TwoColumn][0].Width = width1;
            _startersByLayout[LayoutStyle.TwoColumn][1].Width = width2;

            //col 1
            var availableControls1 = _columnsByLayout[LayoutStyle.TwoColumn][0].Where(x => IsControlAvailable(x)).ToList();
            availableControls1.ForEach(x => { x.MaximumSize = new Size(width1, 5000); });
            int totalHeigth1 = availableControls1.Sum(x => GetCustomHeigth(x, width1) + x.Margin.Vertical);

            //col 2
            var availableControls2 = _columnsByLayout[LayoutStyle.TwoColumn][1].Where(x => IsControlAvailable(x)).ToList();
            availableControls2.ForEach(x => { x.MaximumSize = new Size(width2, 5000); });
            var totalHeigth2 = availableControls2.Sum(x => GetCustomHeigth(x, width2) + x.Margin.Vertical);

            // The tallest column decides the height the whole control needs.
            OptimalHeight = new[] { totalHeigth1, totalHeigth2 }.Max();
        }
        finally
        {
            ResumeLayout();
        }
    }

    /// <summary>
    /// Requires two breakers registered for ThreeColumn, because starters at indexes 1 and 2 must
    /// exist.
    /// </summary>
    private void SetThreeColumnLayout()
    {
        try
        {
            SuspendLayout();

            if (_currentLayout != LayoutStyle.ThreeColumn)
            {
                _allStartersAndBreakers.ForEach(x => { x.Visible = false; });
                _startersAndBreakersByLayout[LayoutStyle.ThreeColumn].ForEach(x => { x.Visible = true; });
            }

            _currentLayout = LayoutStyle.ThreeColumn;

            // Example with Width 900, _offset 0 and the 33/33 ratio: width1 = 297, width2 = 297,
            // width3 = 900 - 594 = 306, so rounding leftovers go to the third column.
            int width = Width - 3 * _offset;
            int width1 = width * _threeColumnAspectRatio.Item1 / 100;
            int width2 = width * _threeColumnAspectRatio.Item2 / 100;
            int width3 = width - width1 - width2;

            _startersByLayout[LayoutStyle.ThreeColumn][0].Width = width1;
            _startersByLayout[LayoutStyle.ThreeColumn][1].Width = width2;
            _startersByLayout[LayoutStyle.ThreeColumn][2].Width = width3;

            //col 1
            var availableControls1 = _columnsByLayout[LayoutStyle.ThreeColumn][0].Where(x => IsControlAvailable(x)).ToList();
            availableControls1.ForEach(x => { x.MaximumSize = new Size(width1, 5000); });
            var totalHeigth1 = availableControls1.Sum(x => GetCustomHeigth(x, width1) + x.Margin.Vertical);

            //col 2
            var availableControls2 = _columnsByLayout[LayoutStyle.ThreeColumn][1].Where(x => IsControlAvailable(x)).ToList();
            availableControls2.ForEach(x => { x.MaximumSize = new Size(width2, 5000); });
            var totalHeigth2 = availableControls2.Sum(x => GetCustomHeigth(x, width2) + x.Margin.Vertical);

            //col 3
            var availableControls3 = _columnsByLayout[LayoutStyle.ThreeColumn][2].Where(x => IsControlAvailable(x)).ToList();
            availableControls3.ForEach(x => { x.MaximumSize = new Size(width3, 5000); });
            var totalHeigth3 = availableControls3.Sum(x => GetCustomHeigth(x, width3) + x.Margin.Vertical);

            OptimalHeight = new[] { totalHeigth1, totalHeigth2, totalHeigth3 }.Max();
        }
        finally
        {
            ResumeLayout();
        }
    }

    /// <summary>
    /// Zero stays zero; any other height gets 5 added, so 120 becomes 125. Subclasses can override
    /// this.
    /// </summary>
    protected virtual int AdjustOptimalHeight(int optimaHeight)
    {
        if (optimaHeight == 0) return 0;
        return optimaHeight + 5;
    }

    /// <summary>
    /// Both methods use the flow panel, so they can be called only after ConvertPanelToFlowLayout
    /// has created it.
    /// </summary>
    protected void HideColumns()
    {
        _flp.Hide();
    }

    protected void ShowColumns()
    {
        _flp.Show();
    }
}
