// Stands in for Telerik's WinForms controls (Telerik.WinControls.UI): the page view on a WinForms
// TabControl, and the split container with its split panels.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Telerik.WinControls.UI.Docking;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// A tab control whose pages are RadPageViewPages. A page whose Item is collapsed leaves the
    /// tab row but stays in Pages, and takes its place again when shown.
    /// </summary>
    public class RadPageView : TabControl, ISupportInitialize, IElementChangeSink
    {
        readonly ComponentThemableElementTree tree;
        readonly List<RadPageViewPage> hidden = new List<RadPageViewPage>(), order = new List<RadPageViewPage>();

        public RadPageView()
        {
            tree = ElementBridge.CreateTree(this, new RadPageViewStripElement());
            Pages = new RadPageViewPageCollection(this);
        }

        public RootRadElement RootElement => tree.RootElement;
        public ComponentThemableElementTree ElementTree => tree;
        public RadElement GetChildAt(int index) => RootElement.GetChildAt(index);
        public RadPageViewStripElement ViewElement => (RadPageViewStripElement)RootElement.GetChildAt(0);
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get => GetType().FullName; set { } }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        public RadPageViewPageCollection Pages { get; }
        /// <summary>
        /// ViewMode is only stored here, so the pages always show as a tab strip. Telerik's page
        /// view lays its pages out as a strip, stack, Outlook pane, explorer bar, backstage or
        /// navigation view according to this mode.
        /// </summary>
        public PageViewMode ViewMode { get; set; }
        public RadPageViewPage DefaultPage { get; set; }

        public RadPageViewPage SelectedPage
        {
            // Mono's SelectedTab keeps its index as the pages go (a page view being disposed), and throws past the last.
            get => SelectedIndex >= 0 && SelectedIndex < TabCount ? SelectedTab as RadPageViewPage : null;
            set { if (value != null && TabPages.Contains(value)) SelectedTab = value; }
        }

        public event EventHandler SelectedPageChanged;
        public event EventHandler<RadPageViewCancelEventArgs> SelectedPageChanging;

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            if (e.TabPage is RadPageViewPage page && SelectedPageChanging != null)
            {
                var args = new RadPageViewCancelEventArgs(page);
                SelectedPageChanging(this, args);
                e.Cancel = args.Cancel;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            SelectedPageChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (DefaultPage != null) SelectedPage = DefaultPage;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is RadPageViewPage page && !order.Contains(page)) order.Add(page);
        }

        // Mono deals a side strip's tabs into rows keeping in each row the tab that crosses the strip's end (it wraps after
        // it), out of reach past the strip: the rows are dealt again, a tab that would cross starting the next, the selected
        // tab's row next to the pages.
        public override Rectangle DisplayRectangle
        {
            get
            {
                var tabs = Enumerable.Range(0, TabCount).Select(GetTabRect).ToList();
                if ((Alignment == TabAlignment.Left || Alignment == TabAlignment.Right) && tabs.Any(t => t.Bottom > Height))
                {
                    int rows = 1, at = tabs[0].Top;
                    var dealt = tabs.Select(t => { if (at > tabs[0].Top && at + t.Height > Height) { rows++; at = tabs[0].Top; } at += t.Height; return rows; }).ToList();
                    int selected = SelectedIndex >= 0 ? dealt[SelectedIndex] : 1;
                    for (int i = 0; i < TabCount; i++)
                        typeof(TabPage).GetProperty("Row", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(TabPages[i], dealt[i] == selected ? 1 : dealt[i] == 1 ? selected : dealt[i]);
                    typeof(TabControl).GetField("row_count", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(this, rows);
                    typeof(TabControl).GetMethod("SizeTabs", BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null).Invoke(this, null);
                }
                return base.DisplayRectangle;
            }
        }

        internal IEnumerable<RadPageViewPage> AllPages
            => TabPages.OfType<RadPageViewPage>().Concat(hidden);

        bool IElementChangeSink.OnElementChanged(RadElement element, string property)
        {
            // Padding, ItemFitMode and ItemAlignment changes are reported as handled but change
            // nothing here. Telerik's strip pads, fits and aligns its items by them.
            if (property == nameof(RadElement.Padding) || property == "ItemFitMode" || property == "ItemAlignment") return true;
            if (property == nameof(RadPageViewStripElement.StripAlignment) || property == nameof(RadPageViewStripElement.ItemContentOrientation))
            {
                Alignment = ViewElement.StripAlignment == StripViewAlignment.Left ? TabAlignment.Left
                    : ViewElement.StripAlignment == StripViewAlignment.Right ? TabAlignment.Right
                    : ViewElement.StripAlignment == StripViewAlignment.Bottom ? TabAlignment.Bottom : TabAlignment.Top;
                FitItems();
                return true;
            }
            return false;
        }

        // A side strip whose captions lie across (ItemContentOrientation Horizontal) is as wide as its longest caption, each
        // caption drawn across (Mono draws a side strip's captions turned, in a narrow strip).
        internal void FitItems()
        {
            if (ViewElement.ItemContentOrientation != PageViewContentOrientation.Horizontal || (Alignment != TabAlignment.Left && Alignment != TabAlignment.Right)) return;
            SizeMode = TabSizeMode.Fixed;
            DrawMode = TabDrawMode.OwnerDrawFixed;
            ItemSize = new Size(Font.Height + 8, TabPages.Cast<TabPage>().Select(p => TextRenderer.MeasureText(p.Text, Font).Width + 12).DefaultIfEmpty(0).Max());
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, Font, Rectangle.Inflate(e.Bounds, -4, 0), ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }

        internal void ShowPage(RadPageViewPage page, bool visible)
        {
            if (visible && hidden.Remove(page)) TabPages.Insert(TabPages.OfType<RadPageViewPage>().Count(p => order.IndexOf(p) < order.IndexOf(page)), page);
            else if (!visible && TabPages.Contains(page)) { hidden.Add(page); TabPages.Remove(page); }
            page.HiddenIn = hidden.Contains(page) ? this : null;
        }
    }

    public class RadPageViewPageCollection : IEnumerable<RadPageViewPage>
    {
        readonly RadPageView owner;
        internal RadPageViewPageCollection(RadPageView owner) { this.owner = owner; }

        public int Count => owner.AllPages.Count();
        public RadPageViewPage this[int index] => owner.AllPages.ElementAt(index);
        public RadPageViewPage this[string name] => owner.AllPages.FirstOrDefault(p => p.Name == name);
        public void Add(RadPageViewPage page) => owner.TabPages.Add(page);
        public void Insert(int index, RadPageViewPage page) => owner.TabPages.Insert(index, page);
        public void Remove(RadPageViewPage page) { owner.ShowPage(page, true); owner.TabPages.Remove(page); }
        public bool Contains(RadPageViewPage page) => owner.AllPages.Contains(page);
        public int IndexOf(RadPageViewPage page) => owner.AllPages.ToList().IndexOf(page);
        public void Clear() { foreach (var page in owner.AllPages.ToList()) Remove(page); }
        public IEnumerator<RadPageViewPage> GetEnumerator() => owner.AllPages.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class RadPageViewPage : TabPage
    {
        public RadPageViewPage()
        {
            Item = new RadPageViewStripItem();
            Item.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(RadElement.Visibility)) Owner?.ShowPage(this, Item.IsVisible);
            };
            UseVisualStyleBackColor = false;
        }

        public RadPageViewItem Item { get; }
        internal RadPageView HiddenIn;
        public RadPageView Owner => Parent as RadPageView ?? HiddenIn;
        public Image Image { get => Item.Image; set => Item.Image = value; }
        public SizeF ItemSize { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public ContentAlignment TextAlignment { get => Item.TextAlignment; set => Item.TextAlignment = value; }
        public ContentAlignment ImageAlignment { get => Item.ImageAlignment; set => Item.ImageAlignment = value; }
        public TextImageRelation TextImageRelation { get => Item.TextImageRelation; set => Item.TextImageRelation = value; }
        public bool IsContentVisible => Owner?.SelectedPage == this;

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Owner?.FitItems();
        }
    }

    public class RadPageViewItem : RadItem
    {
        /// <summary>
        /// Nothing here ever sets IsSelected, so it stays false. In Telerik, the selected page's
        /// item reports true.
        /// </summary>
        public bool IsSelected { get; internal set; }
    }

    public class RadPageViewStripItem : RadPageViewItem { }

    public class RadPageViewStripElement : RadItem
    {
        public RadPageViewStripElement()
        {
            var container = new StripViewItemContainer();
            Children.Add(container);
            container.Children.Add(new StripViewItemLayout());
        }

        /// <summary>
        /// StripButtons, ShowItemCloseButton and ItemSpacing are only stored here and change
        /// nothing. In Telerik they show scroll, close and item-list buttons on the strip and set
        /// the space between its items.
        /// </summary>
        public StripViewButtons StripButtons { get => Get(StripViewButtons.Auto); set => Set(value); }
        public StripViewAlignment StripAlignment { get => Get(StripViewAlignment.Top); set => Set(value); }
        public StripViewItemFitMode ItemFitMode { get => Get(StripViewItemFitMode.None); set => Set(value); }
        public StripViewItemAlignment ItemAlignment { get => Get(StripViewItemAlignment.Near); set => Set(value); }
        public PageViewContentOrientation ItemContentOrientation { get => Get(PageViewContentOrientation.Auto); set => Set(value); }
        public bool ShowItemCloseButton { get => Get(false); set => Set(value); }
        public int ItemSpacing { get => Get(0); set => Set(value); }
    }

    public class StripViewItemContainer : RadElement { }
    public class StripViewItemLayout : RadElement { }

    public class RadPageViewCancelEventArgs : CancelEventArgs
    {
        public RadPageViewCancelEventArgs(RadPageViewPage page) { Page = page; }
        public RadPageViewPage Page { get; }
    }

    public enum PageViewMode { Strip, Stack, Outlook, ExplorerBar, Backstage, NavigationView }
    public enum StripViewButtons { None = 0, Auto = 1, LeftScroll = 2, RightScroll = 4, Scroll = 6, Close = 8, ItemList = 16, VS = 24, All = 30 }
    public enum StripViewAlignment { Top, Left, Right, Bottom }
    public enum StripViewItemFitMode { None, Fill, Shrink, FillAndShrink, MultiLine }
    public enum StripViewItemAlignment { Near, Center, Far }
    public enum PageViewContentOrientation { Auto, Horizontal, Horizontal180, Vertical90, Vertical270 }

    /// <summary>
    /// Lays its split panels side by side (or one above the other) by their SizeInfo: absolute
    /// panels keep their size, relative ones share by ratio, fill panels take the rest. Dragging
    /// the gap between two panels moves the line between them.
    /// </summary>
    public class RadSplitContainer : Panel, ISupportInitialize
    {
        readonly ComponentThemableElementTree tree;
        int dragIndex = -1;
        Point dragStart;

        public RadSplitContainer()
        {
            tree = ElementBridge.CreateTree(this, new RadItem());
            SplitPanels = new SplitPanelCollection(this);
        }

        public RootRadElement RootElement => tree.RootElement;
        public ComponentThemableElementTree ElementTree => tree;
        public string ThemeName { get; set; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        public SplitPanelCollection SplitPanels { get; }
        public Orientation Orientation { get => orientation; set { orientation = value; PerformLayout(); } }
        Orientation orientation = Orientation.Vertical;
        public int SplitterWidth { get => splitterWidth; set { splitterWidth = value; PerformLayout(); } }
        int splitterWidth = 4;
        /// <summary>
        /// EnableCollapsing and UseSplitterButtons are only stored here and have no effect. In
        /// Telerik they let the splitters collapse a panel and show buttons on the splitters for
        /// doing so.
        /// </summary>
        public bool EnableCollapsing { get; set; }
        public bool UseSplitterButtons { get; set; }
        public SplitPanelSizeInfo SizeInfo { get; } = new SplitPanelSizeInfo();

        IList<SplitPanel> Panels => Controls.OfType<SplitPanel>().Where(p => p.Visible).OrderBy(p => Controls.GetChildIndex(p)).Reverse().ToList();
        bool Vertical => Orientation == Orientation.Vertical;

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            var panels = Panels;
            if (panels.Count == 0) return;
            int total = (Vertical ? ClientSize.Width : ClientSize.Height) - SplitterWidth * (panels.Count - 1);
            var sizes = new int[panels.Count];
            int used = 0;
            float ratio = 0;
            for (int i = 0; i < panels.Count; i++)
            {
                var info = panels[i].SizeInfo;
                if (info.SizeMode == SplitPanelSizeMode.Absolute) used += sizes[i] = Vertical ? info.AbsoluteSize.Width : info.AbsoluteSize.Height;
                else if (info.SizeMode == SplitPanelSizeMode.Relative) ratio += Vertical ? info.RelativeRatio.Width : info.RelativeRatio.Height;
            }
            int rest = Math.Max(0, total - used);
            int fills = panels.Count(p => p.SizeInfo.SizeMode == SplitPanelSizeMode.Fill || p.SizeInfo.SizeMode == SplitPanelSizeMode.Auto);
            int relativeShare = fills > 0 ? rest / 2 : rest;
            int relativeUsed = 0;
            for (int i = 0; i < panels.Count; i++)
            {
                var info = panels[i].SizeInfo;
                if (info.SizeMode == SplitPanelSizeMode.Relative)
                    relativeUsed += sizes[i] = ratio > 0 ? (int)(relativeShare * (Vertical ? info.RelativeRatio.Width : info.RelativeRatio.Height) / ratio) : 0;
            }
            for (int i = 0; i < panels.Count; i++)
                if (panels[i].SizeInfo.SizeMode == SplitPanelSizeMode.Fill || panels[i].SizeInfo.SizeMode == SplitPanelSizeMode.Auto)
                    sizes[i] = fills > 0 ? (rest - relativeUsed) / fills : 0;
            int position = 0;
            for (int i = 0; i < panels.Count; i++)
            {
                var min = panels[i].SizeInfo.MinimumSize;
                sizes[i] = Math.Max(sizes[i], Vertical ? min.Width : min.Height);
                panels[i].Dock = DockStyle.None;
                panels[i].Bounds = Vertical ? new Rectangle(position, 0, sizes[i], ClientSize.Height) : new Rectangle(0, position, ClientSize.Width, sizes[i]);
                position += sizes[i] + SplitterWidth;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            var panels = Panels;
            for (int i = 0; i < panels.Count - 1; i++)
            {
                int edge = Vertical ? panels[i].Right : panels[i].Bottom;
                int at = Vertical ? e.X : e.Y;
                if (at >= edge && at <= edge + SplitterWidth) { dragIndex = i; dragStart = e.Location; Capture = true; }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Cursor = Vertical ? Cursors.VSplit : Cursors.HSplit;
            var panels = Panels;
            if (dragIndex < 0 || dragIndex >= panels.Count - 1) return;
            int delta = Vertical ? e.X - dragStart.X : e.Y - dragStart.Y;
            dragStart = e.Location;
            foreach (var panel in new[] { panels[dragIndex], panels[dragIndex + 1] })
            {
                var info = panel.SizeInfo;
                if (info.SizeMode != SplitPanelSizeMode.Absolute) continue;
                int change = panel == panels[dragIndex] ? delta : -delta;
                info.AbsoluteSize = Vertical ? new Size(Math.Max(0, info.AbsoluteSize.Width + change), info.AbsoluteSize.Height)
                    : new Size(info.AbsoluteSize.Width, Math.Max(0, info.AbsoluteSize.Height + change));
            }
            PerformLayout();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragIndex = -1;
            Capture = false;
        }
    }

    public class SplitPanelCollection : IEnumerable<SplitPanel>
    {
        readonly RadSplitContainer owner;
        internal SplitPanelCollection(RadSplitContainer owner) { this.owner = owner; }

        IEnumerable<SplitPanel> Items => owner.Controls.OfType<SplitPanel>().Reverse();
        public int Count => Items.Count();
        public SplitPanel this[int index] => Items.ElementAt(index);
        public void Add(SplitPanel panel) { owner.Controls.Add(panel); panel.SendToBack(); }
        public void AddRange(params SplitPanel[] panels) { foreach (var panel in panels) Add(panel); }
        public void Remove(SplitPanel panel) => owner.Controls.Remove(panel);
        public bool Contains(SplitPanel panel) => owner.Controls.Contains(panel);
        public IEnumerator<SplitPanel> GetEnumerator() => Items.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class SplitPanel : RadPanel
    {
        public SplitPanel() { PanelElement.PanelBorder.Visibility = ElementVisibility.Collapsed; }
        public SplitPanelSizeInfo SizeInfo { get; } = new SplitPanelSizeInfo();
        public bool Collapsed { get => !Visible; set => Visible = !value; }
    }
}

namespace Telerik.WinControls.UI.Docking
{
    public enum SplitPanelSizeMode { Auto, Absolute, Relative, Fill }

    public class SplitPanelSizeInfo
    {
        public SplitPanelSizeMode SizeMode { get; set; } = SplitPanelSizeMode.Auto;
        public Size AbsoluteSize { get; set; } = new Size(200, 200);
        public SizeF RelativeRatio { get; set; } = new SizeF(1, 1);
        public Size MinimumSize { get; set; } = new Size(25, 25);
        public Size MaximumSize { get; set; }
        public Size SplitterCorrection { get; set; }
        public SizeF AutoSizeScale { get; set; }
    }
}
