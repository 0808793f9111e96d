// Stands in for Telerik's WinForms controls (Telerik.WinControls.UI, .UI.Scheduler.Dialogs): a
// plain scheduler - a day or week of half-hour rows with the appointments of its bound data
// drawn on them, opened by a double click through the edit dialog the program hands in - and
// its navigator (previous, today, next, a search filling a grid).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Localization;
using Telerik.WinControls.UI.Scheduler.Dialogs;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Only Day and Week are drawn by this stub (see ActiveViewType); Month, Timeline, MultiDay and
    /// WorkWeek have no view of their own here.
    /// </summary>
    public enum SchedulerViewType { Day, MultiDay, Week, WorkWeek, Month, Timeline }
    public enum ScaleRange { Hour = 60, HalfHour = 30, QuarterHour = 15, TenMinutes = 10, SixMinutes = 6, FiveMinutes = 5 }
    public enum CopyPasteMode { Allow, Disallow, Copy, Paste }
    public enum NavigationStepTypes { Day, Week, Month }

    public interface IDataBoundItem { object DataItem { get; } }

    public interface IEvent
    {
        DateTime Start { get; set; }
        DateTime End { get; set; }
        string Summary { get; set; }
        string Description { get; set; }
        string Location { get; set; }
    }

    public interface ISchedulerData { }

    public class EventId
    {
        public EventId(object keyValue) { KeyValue = keyValue; }
        public object KeyValue { get; }
        public override bool Equals(object obj) => obj is EventId id && Equals(id.KeyValue, KeyValue);
        public override int GetHashCode() => KeyValue?.GetHashCode() ?? 0;
    }

    public class Appointment : IEvent, IDataBoundItem
    {
        public Appointment() { }
        public Appointment(DateTime start, DateTime end) { Start = start; End = end; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public TimeSpan Duration => End - Start;
        public string Summary { get; set; }
        public string Description { get; set; }
        public string Location { get; set; }
        public EventId UniqueId { get; set; }
        public object StatusId { get; set; }
        public bool AllowEdit { get; set; } = true;
        public bool AllowDelete { get; set; } = true;
        public object DataItem { get; internal set; }
    }

    /// <summary>A search result row: the appointment it was made from is kept in the field "appointment".</summary>
    public class AppointmentWrapper
    {
        readonly Appointment appointment;
        internal AppointmentWrapper(Appointment appointment) { this.appointment = appointment; }
        public string Summary => appointment.Summary;
        public string Description => appointment.Description;
        public string Location => appointment.Location;
        public DateTime Start => appointment.Start;
        public DateTime End => appointment.End;
        public string Background => "";
        public string Resource => "";
        public string Recurrence => "";
        public string Reminder => "";
    }

    public class TimeInterval
    {
        public TimeInterval(TimeSpan start, TimeSpan end) { Start = start; End = end; }
        public TimeSpan Start { get; }
        public TimeSpan End { get; }
    }

    public class DateTimeInterval
    {
        public DateTimeInterval(DateTime start, DateTime end) { Start = start; End = end; }
        public DateTime Start { get; }
        public DateTime End { get; }
    }

    public class RulerFormatStrings
    {
        public RulerFormatStrings(string hourFormatString, string minutesFormatString, string topFormatString, string bottomFormatString)
        {
            HourFormatString = hourFormatString; MinutesFormatString = minutesFormatString;
        }
        public string HourFormatString { get; }
        public string MinutesFormatString { get; }
    }

    public class SchedulerMapping
    {
        public SchedulerMapping(string property, string mappingName) { Property = property; MappingName = mappingName; }
        public string Property { get; }
        public string MappingName { get; }
    }

    /// <summary>Names the members of a bound item that give an appointment's fields.</summary>
    public class AppointmentMappingInfo
    {
        public string Start { get; set; } = "Start";
        public string End { get; set; } = "End";
        public string Summary { get; set; } = "Summary";
        public string Description { get; set; } = "Description";
        public string Location { get; set; } = "Location";
        public string UniqueId { get; set; } = "UniqueId";
        /// <summary>
        /// LoadAppointments never reads the StatusId mapping or the Mappings collection, so
        /// Appointment.StatusId stays null and any extra mapped field is ignored, unlike Telerik's
        /// provider, which fills them from the bound item.
        /// </summary>
        public string StatusId { get; set; }
        public string AllowEdit { get; set; }
        public string AllowDelete { get; set; }
        public Collection<SchedulerMapping> Mappings { get; } = new Collection<SchedulerMapping>();
    }

    public class AppointmentsProvider
    {
        public object Mapping { get; set; } = new AppointmentMappingInfo();
        public object DataSource { get; set; }
    }

    public class SchedulerBindingDataSource
    {
        public AppointmentsProvider EventProvider { get; } = new AppointmentsProvider();
    }

    public class SchedulerDailyPrintStyle
    {
        public Font AppointmentFont { get; set; }
        public Font DateHeadingFont { get; set; }
        public Font PageHeadingFont { get; set; }
        public DateTime DateStartRange { get; set; }
        public DateTime DateEndRange { get; set; }
    }

    public class SchedulerView
    {
        public DateTime StartDate { get; set; } = DateTime.Today;
        public int DayCount { get; set; } = 1;
        public DateTime EndDate => StartDate.AddDays(DayCount - 1);
        public SchedulerViewType ViewType { get; internal set; }
    }

    public class SchedulerDayViewBase : SchedulerView
    {
        public TimeInterval WorkTime { get; set; } = new TimeInterval(TimeSpan.FromHours(8), TimeSpan.FromHours(17));
        public bool AutoScrollToWorkTime { get; set; }
        public RulerFormatStrings RulerFormatStrings { get; set; } = new RulerFormatStrings("h tt", null, null, null);
        public ScaleRange RangeFactor { get; set; } = ScaleRange.HalfHour;
        public int RulerWidth { get; set; } = 50;
        /// <summary>
        /// ShowAllDayArea is not read: no all-day area is drawn, and every appointment is placed on
        /// the time rows by its Start.
        /// </summary>
        public bool ShowAllDayArea { get; set; } = true;
    }

    public class SchedulerDayView : SchedulerDayViewBase { }
    public class SchedulerWeekView : SchedulerDayViewBase { }

    public class AppointmentElement : LightVisualElement
    {
        internal AppointmentElement(Appointment appointment) { Appointment = appointment; }
        public Appointment Appointment { get; }
    }

    public class SchedulerCellElement : LightVisualElement
    {
        internal SchedulerCellElement(DateTime date) { Date = date; }
        public DateTime Date { get; }
    }

    public class SchedulerAppointmentEventArgs : EventArgs
    {
        public SchedulerAppointmentEventArgs(Appointment appointment, AppointmentElement element) { Appointment = appointment; AppointmentElement = element; }
        public Appointment Appointment { get; }
        public AppointmentElement AppointmentElement { get; }
    }

    public class SchedulerContextMenuOpeningEventArgs : CancelEventArgs
    {
        public SchedulerContextMenuOpeningEventArgs(RadElement element, RadDropDownMenu menu) { Element = element; Menu = menu; }
        public RadElement Element { get; }
        public RadDropDownMenu Menu { get; }
    }

    public class AppointmentEditDialogShowingEventArgs : CancelEventArgs
    {
        public AppointmentEditDialogShowingEventArgs(IEvent appointment) { Appointment = appointment; }
        public IEvent Appointment { get; }
        public IEditAppointmentDialog AppointmentEditDialog { get; set; }
    }

    public class SchedulerViewChangedEventArgs : EventArgs
    {
        public SchedulerViewChangedEventArgs(SchedulerView oldView, SchedulerView newView) { OldView = oldView; NewView = newView; }
        public SchedulerView OldView { get; }
        public SchedulerView NewView { get; }
    }

    public class SchedulerSelectionBehavior
    {
        readonly RadScheduler owner;
        internal SchedulerSelectionBehavior(RadScheduler owner) { this.owner = owner; }
        internal DateTime? SelectedCell { get; set; }
        public bool HasCellsSelected => SelectedCell.HasValue;
        public bool HasAppointmentsSelected => SelectedAppointment != null;
        public Appointment SelectedAppointment { get; internal set; }
        public DateTimeInterval GetSelectedInterval()
            => SelectedCell.HasValue ? new DateTimeInterval(SelectedCell.Value, SelectedCell.Value.AddMinutes((int)owner.ScaleOf())) : null;
    }

    /// <summary>
    /// Shows the active day or week as half-hour rows and draws each appointment of the bound
    /// data on its day. A double click opens the program's edit dialog; a right click offers the
    /// context menu, which the program may change first.
    /// </summary>
    public class RadScheduler : RadControl, ISchedulerData
    {
        readonly SchedulerDayView dayView = new SchedulerDayView { ViewType = SchedulerViewType.Day };
        readonly SchedulerWeekView weekView = new SchedulerWeekView { ViewType = SchedulerViewType.Week, DayCount = 7 };
        readonly VScrollBar scroll = new VScrollBar { Dock = DockStyle.Right };
        readonly ToolTip toolTip = new ToolTip();
        readonly List<(Appointment appointment, Rectangle bounds, AppointmentElement element)> drawn = new List<(Appointment, Rectangle, AppointmentElement)>();
        SchedulerViewType activeViewType = SchedulerViewType.Week;
        object dataSource;
        const int HeaderHeight = 24, RowHeight = 22;

        public RadScheduler()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            SelectionBehavior = new SchedulerSelectionBehavior(this);
            weekView.StartDate = DateTime.Today.AddDays(-(int)DateTime.Today.DayOfWeek);
            scroll.Maximum = 48;
            scroll.ValueChanged += (s, e) => Invalidate();
            Controls.Add(scroll);
        }

        public ObservableCollection<Appointment> Appointments { get; } = new ObservableCollection<Appointment>();
        public SchedulerSelectionBehavior SelectionBehavior { get; }
        /// <summary>
        /// AppointmentTitleFormat is not read: each appointment shows its Summary, unless
        /// AppointmentFormatting changes the text.
        /// </summary>
        public string AppointmentTitleFormat { get; set; }
        /// <summary>
        /// AllowCopyPaste, AllowAppointmentsMultiSelect, AllowAppointmentMove and
        /// AllowAppointmentResize are only stored. Appointments can't be copied, dragged, resized
        /// or selected several at a time here, as they can in Telerik's scheduler.
        /// </summary>
        public CopyPasteMode AllowCopyPaste { get; set; }
        public bool AllowAppointmentsMultiSelect { get; set; }
        public bool AllowAppointmentMove { get; set; }
        public bool AllowAppointmentResize { get; set; }
        public CultureInfo Culture { get; set; } = CultureInfo.CurrentCulture;
        /// <summary>
        /// PrintStyle is only stored, and this stub has no printing.
        /// </summary>
        public SchedulerDailyPrintStyle PrintStyle { get; set; }

        public event EventHandler<SchedulerAppointmentEventArgs> AppointmentFormatting;
        public event EventHandler<SchedulerContextMenuOpeningEventArgs> ContextMenuOpening;
        public event EventHandler<AppointmentEditDialogShowingEventArgs> AppointmentEditDialogShowing;
        public event EventHandler<SchedulerViewChangedEventArgs> ActiveViewChanged;

        public SchedulerDayView GetDayView() => dayView;
        public SchedulerWeekView GetWeekView() => weekView;
        public SchedulerDayViewBase ActiveView => activeViewType == SchedulerViewType.Day ? (SchedulerDayViewBase)dayView : weekView;

        public SchedulerViewType ActiveViewType
        {
            get => activeViewType;
            set
            {
                var old = ActiveView;
                // Every view type other than Day becomes Week, so MultiDay, WorkWeek, Month and
                // Timeline all show the seven-day week. Telerik's scheduler has a distinct view
                // for each of them.
                activeViewType = value == SchedulerViewType.Day ? SchedulerViewType.Day : SchedulerViewType.Week;
                if (activeViewType == SchedulerViewType.Day) dayView.StartDate = old.StartDate;
                ScrollToWorkTime();
                Invalidate();
                ActiveViewChanged?.Invoke(this, new SchedulerViewChangedEventArgs(old, ActiveView));
            }
        }

        /// <summary>The bound list is read again whenever it changes.</summary>
        public object DataSource
        {
            get => dataSource;
            set
            {
                dataSource = value;
                if (ListBinding.List((value as SchedulerBindingDataSource)?.EventProvider.DataSource) is IBindingList list)
                    list.ListChanged += (s, e) => LoadAppointments();
                LoadAppointments();
            }
        }

        void LoadAppointments()
        {
            var provider = (dataSource as SchedulerBindingDataSource)?.EventProvider;
            var map = provider?.Mapping as AppointmentMappingInfo ?? new AppointmentMappingInfo();
            Appointments.Clear();
            foreach (var item in ListBinding.List(provider?.DataSource)?.Cast<object>() ?? Enumerable.Empty<object>())
                Appointments.Add(new Appointment
                {
                    DataItem = item,
                    Start = ListBinding.Read(item, map.Start) is DateTime start ? start : default,
                    End = ListBinding.Read(item, map.End) is DateTime end ? end : default,
                    Summary = Convert.ToString(ListBinding.Read(item, map.Summary)),
                    Description = Convert.ToString(ListBinding.Read(item, map.Description)),
                    Location = Convert.ToString(ListBinding.Read(item, map.Location)),
                    UniqueId = ListBinding.Read(item, map.UniqueId) as EventId,
                    AllowEdit = map.AllowEdit == null || ListBinding.Read(item, map.AllowEdit) as bool? != false,
                    AllowDelete = map.AllowDelete == null || ListBinding.Read(item, map.AllowDelete) as bool? != false,
                });
            Invalidate();
        }

        internal ScaleRange ScaleOf() => ActiveView.RangeFactor;
        int SlotsPerDay => 24 * 60 / (int)ScaleOf();

        void ScrollToWorkTime()
        {
            scroll.Maximum = SlotsPerDay;
            if (ActiveView.AutoScrollToWorkTime) scroll.Value = Math.Min(scroll.Maximum, (int)(ActiveView.WorkTime.Start.TotalMinutes / (int)ScaleOf()));
        }

        public void Navigate(int steps)
        {
            ActiveView.StartDate = ActiveView.StartDate.AddDays(steps * ActiveView.DayCount);
            Invalidate();
        }

        public void GoToToday()
        {
            ActiveView.StartDate = activeViewType == SchedulerViewType.Day ? DateTime.Today : DateTime.Today.AddDays(-(int)DateTime.Today.DayOfWeek);
            Invalidate();
        }

        Rectangle DayColumn(int day)
        {
            int ruler = ActiveView.RulerWidth, width = (ClientSize.Width - scroll.Width - ruler) / Math.Max(1, ActiveView.DayCount);
            return new Rectangle(ruler + day * width, HeaderHeight, width, ClientSize.Height - HeaderHeight);
        }

        int YOf(TimeSpan time) => HeaderHeight + (int)((time.TotalMinutes / (int)ScaleOf() - scroll.Value) * RowHeight);

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            var view = ActiveView;
            g.Clear(SystemColors.Window);
            for (int slot = scroll.Value; slot < SlotsPerDay; slot++)
            {
                var time = TimeSpan.FromMinutes(slot * (int)ScaleOf());
                int y = YOf(time);
                if (y > ClientSize.Height) break;
                bool work = time >= view.WorkTime.Start && time < view.WorkTime.End;
                if (work) using (var b = new SolidBrush(Color.FromArgb(255, 250, 225))) g.FillRectangle(b, view.RulerWidth, y, ClientSize.Width - view.RulerWidth - scroll.Width, RowHeight);
                g.DrawLine(SystemPens.ControlLight, view.RulerWidth, y, ClientSize.Width - scroll.Width, y);
                if (time.Minutes == 0)
                    TextRenderer.DrawText(g, DateTime.Today.Add(time).ToString(view.RulerFormatStrings?.HourFormatString ?? "h tt", Culture), Font,
                        new Rectangle(0, y, view.RulerWidth - 2, RowHeight), SystemColors.GrayText, TextFormatFlags.Right | TextFormatFlags.Top);
            }
            drawn.Clear();
            for (int day = 0; day < view.DayCount; day++)
            {
                var column = DayColumn(day);
                var date = view.StartDate.Date.AddDays(day);
                g.FillRectangle(SystemBrushes.Control, column.X, 0, column.Width, HeaderHeight);
                TextRenderer.DrawText(g, date.ToString("ddd d", Culture), Font, new Rectangle(column.X, 0, column.Width, HeaderHeight), SystemColors.ControlText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                g.DrawLine(SystemPens.ControlDark, column.X, 0, column.X, ClientSize.Height);
                if (SelectionBehavior.SelectedCell?.Date == date)
                {
                    int y = YOf(SelectionBehavior.SelectedCell.Value.TimeOfDay);
                    using (var b = new SolidBrush(Color.FromArgb(80, SystemColors.Highlight))) g.FillRectangle(b, column.X + 1, y, column.Width - 1, RowHeight);
                }
                foreach (var appointment in Appointments.Where(a => a.Start.Date == date).OrderBy(a => a.Start))
                {
                    int top = Math.Max(HeaderHeight, YOf(appointment.Start.TimeOfDay));
                    // An appointment is drawn only in the column of its start date. If it ends on
                    // a later day, it is cut off at midnight; Telerik's scheduler carries it
                    // across the following days.
                    int bottom = YOf(appointment.End.Date > date ? TimeSpan.FromDays(1) : appointment.End.TimeOfDay);
                    var bounds = new Rectangle(column.X + 4, top, column.Width - 8, Math.Max(RowHeight, bottom - top));
                    if (bounds.Bottom <= HeaderHeight) continue;
                    var element = new AppointmentElement(appointment) { Text = appointment.Summary };
                    AppointmentFormatting?.Invoke(this, new SchedulerAppointmentEventArgs(appointment, element));
                    bool selected = SelectionBehavior.SelectedAppointment == appointment;
                    using (var b = new SolidBrush(element.BackColor.IsEmpty ? Color.FromArgb(220, 235, 255) : element.BackColor)) g.FillRectangle(b, bounds);
                    g.DrawRectangle(selected ? SystemPens.Highlight : SystemPens.ControlDark, bounds);
                    TextRenderer.DrawText(g, element.Text, Font, Rectangle.Inflate(bounds, -2, -2), element.ForeColor.IsEmpty ? SystemColors.ControlText : element.ForeColor, TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
                    drawn.Add((appointment, bounds, element));
                }
            }
        }

        (Appointment appointment, AppointmentElement element, DateTime? cell) HitTest(Point p)
        {
            var hit = drawn.LastOrDefault(d => d.bounds.Contains(p));
            if (hit.appointment != null) return (hit.appointment, hit.element, null);
            for (int day = 0; day < ActiveView.DayCount; day++)
                if (DayColumn(day).Contains(p))
                    return (null, null, ActiveView.StartDate.Date.AddDays(day).AddMinutes(((p.Y - HeaderHeight) / RowHeight + scroll.Value) * (int)ScaleOf()));
            return (null, null, null);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            var hit = HitTest(e.Location);
            SelectionBehavior.SelectedAppointment = hit.appointment;
            SelectionBehavior.SelectedCell = hit.cell;
            Invalidate();
            if (e.Button == MouseButtons.Right && (hit.appointment != null || hit.cell != null)) ShowContextMenu(hit.element, hit.appointment, e.Location);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var text = HitTest(e.Location).element?.ToolTipText ?? "";
            if (toolTip.GetToolTip(this) != text) toolTip.SetToolTip(this, text);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            var hit = HitTest(e.Location);
            if (hit.appointment != null) ShowAppointmentEditDialog(hit.appointment);
            else if (hit.cell != null) ShowAppointmentEditDialog(new Appointment(hit.cell.Value, hit.cell.Value.AddMinutes((int)ScaleOf())));
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            scroll.Value = Math.Max(0, Math.Min(scroll.Maximum - 1, scroll.Value - Math.Sign(e.Delta) * 2));
        }

        /// <summary>The program's dialog edits the appointment itself; only when it answers true is it shown as well.</summary>
        public void ShowAppointmentEditDialog(IEvent appointment)
        {
            var args = new AppointmentEditDialogShowingEventArgs(appointment);
            AppointmentEditDialogShowing?.Invoke(this, args);
            if (args.Cancel || args.AppointmentEditDialog == null) return;
            if (args.AppointmentEditDialog.EditAppointment(appointment, this)) args.AppointmentEditDialog.ShowDialog();
        }

        void ShowContextMenu(AppointmentElement element, Appointment appointment, Point location)
        {
            var menu = new RadDropDownMenu();
            RadMenuItem Item(string text, Action action) { var item = new RadMenuItem(text); item.Click += (s, e) => action(); return item; }
            var start = SelectionBehavior.SelectedCell ?? appointment?.Start ?? DateTime.Now;
            Action newAppointment = () => ShowAppointmentEditDialog(new Appointment(start, start.AddMinutes((int)ScaleOf())));
            if (appointment != null)
                menu.Items.AddRange(Item("Edit Appointment", () => ShowAppointmentEditDialog(appointment)), Item("New Appointment", newAppointment),
                    Item("New Recurring Appointment", newAppointment), Item("Next View", () => Navigate(1)), Item("Previous View", () => Navigate(-1)), Item("Today", GoToToday));
            else
                menu.Items.AddRange(Item("New Appointment", newAppointment), Item("Today", GoToToday), Item("New Recurring Appointment", newAppointment),
                    Item("Next View", () => Navigate(1)), Item("Previous View", () => Navigate(-1)));
            var args = new SchedulerContextMenuOpeningEventArgs((RadElement)element ?? new SchedulerCellElement(start), menu);
            ContextMenuOpening?.Invoke(this, args);
            if (!args.Cancel) menu.Show(this, location);
        }
    }

    public class SchedulerNavigatorElement : LightVisualElement
    {
        internal SchedulerNavigatorElement() { }
        public RadGridView SearchGrid { get; } = new RadGridView { Dock = DockStyle.Fill, ReadOnly = true };
        /// <summary>
        /// TimeZonesDropDown is an empty element that is never added to the navigator's bar, so no
        /// time zone can be picked.
        /// </summary>
        public LightVisualElement TimeZonesDropDown { get; } = new LightVisualElement();
    }

    public class SchedulerNavigatorLocalizationProvider : LocalizationProvider<SchedulerNavigatorLocalizationProvider>
    {
        /// <summary>
        /// Only four ids have text here, and any other id comes back unchanged as its own text.
        /// </summary>
        public override string GetLocalizedString(string id)
        {
            switch (id)
            {
                case "SearchInAppointments": return "Search in appointments";
                case "TodayButtonCaptionToday": return "Today";
                case "DayViewButtonCaption": return "Day";
                case "WeekViewButtonCaption": return "Week";
                default: return id;
            }
        }
    }

    /// <summary>Moves the scheduler back, to today and forward, switches day and week, and searches its appointments.</summary>
    public class RadSchedulerNavigator : RadControl
    {
        readonly Button back = new Button { Text = "<", Width = 30 }, today = new Button { Width = 60 }, next = new Button { Text = ">", Width = 30 };
        readonly Button day = new Button { Width = 60 }, week = new Button { Width = 60 };
        readonly Label range = new Label { AutoSize = true, Padding = new Padding(8, 6, 0, 0) };
        readonly TextBox search = new TextBox { Width = 160 };
        readonly Form results = new Form { Text = "Search", Size = new Size(640, 300), StartPosition = FormStartPosition.CenterParent };
        RadScheduler scheduler;

        public RadSchedulerNavigator()
        {
            SchedulerNavigatorElement = new SchedulerNavigatorElement();
            RootElement.Children.Add(SchedulerNavigatorElement);
            var bar = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
            bar.Controls.AddRange(new Control[] { back, today, next, range, day, week, search });
            Controls.Add(bar);
            Height = 36;
            back.Click += (s, e) => scheduler?.Navigate(-1);
            next.Click += (s, e) => scheduler?.Navigate(1);
            today.Click += (s, e) => scheduler?.GoToToday();
            day.Click += (s, e) => { if (scheduler != null) scheduler.ActiveViewType = SchedulerViewType.Day; };
            week.Click += (s, e) => { if (scheduler != null) scheduler.ActiveViewType = SchedulerViewType.Week; };
            search.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Search(); };
            results.Controls.Add(SchedulerNavigatorElement.SearchGrid);
        }

        public SchedulerNavigatorElement SchedulerNavigatorElement { get; }
        public string DateFormat { get; set; } = "d";
        /// <summary>
        /// NavigationStepType is not read: back and next always move the view by its own DayCount
        /// days, so a week view moves by 7 and a day view by 1.
        /// </summary>
        public NavigationStepTypes NavigationStepType { get; set; }
        public event EventHandler SearchCompleted;

        public RadScheduler AssociatedScheduler
        {
            get => scheduler;
            set { scheduler = value; if (value != null) value.Paint += (s, e) => ShowRange(); }
        }

        void ShowRange()
        {
            var provider = SchedulerNavigatorLocalizationProvider.CurrentProvider;
            today.Text = provider.GetLocalizedString("TodayButtonCaptionToday");
            day.Text = provider.GetLocalizedString("DayViewButtonCaption");
            week.Text = provider.GetLocalizedString("WeekViewButtonCaption");
            var view = scheduler.ActiveView;
            range.Text = view.StartDate.ToString(DateFormat) + (view.DayCount > 1 ? " - " + view.EndDate.ToString(DateFormat) : "");
            if (search.TextLength == 0 && !search.Focused) search.Text = "";
        }

        /// <summary>Fills the search grid with the appointments whose summary, description or location holds the text.</summary>
        void Search()
        {
            if (scheduler == null) return;
            var text = search.Text.Trim();
            var found = scheduler.Appointments.Where(a => new[] { a.Summary, a.Description, a.Location }
                .Any(f => f != null && f.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0)).Select(a => new AppointmentWrapper(a)).ToList();
            SchedulerNavigatorElement.SearchGrid.DataSource = new BindingList<AppointmentWrapper>(found);
            SearchCompleted?.Invoke(this, EventArgs.Empty);
            if (!results.Visible) results.Show(FindForm());
        }
    }
}

namespace Telerik.WinControls.UI.Scheduler.Dialogs
{
    /// <summary>The dialog the program hands the scheduler to edit an appointment.</summary>
    public interface IEditAppointmentDialog
    {
        bool EditAppointment(IEvent appointment, ISchedulerData schedulerData);
        void ShowRecurrenceDialog();
        DialogResult ShowDialog();
        event EventHandler Shown;
    }
}
