/*
 * Shows patient appointments in a Telerik RadScheduler with a navigator bar, and lets users view,
 * add, edit and print them according to their security rights. The scheduler is bound to a
 * BindingList of SchedulerEvent wrappers through property-name mappings, so changes to that list
 * change what is drawn. LoadAppointments fills the list for a set of cart GUIDs. The scheduler's
 * own edit dialog is swapped for a patient appointment dialog whose callbacks add, refresh or
 * remove list entries. The edit right is read once at construction and governs context menus and
 * read-only dialogs, while navigator search results get a Resident column filled through
 * reflection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly.PatientAppointment;
using GalsaNex.CSMIntegration.Poviders;
using GalsaNex.Security;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Localization;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using Telerik.WinControls.UI.Scheduler.Dialogs;

namespace DortaRex.GalsaNex.Controls.PatientAppointment
{
    /// <summary>
    /// A control that manages patient calendar appointment
    /// </summary>
    public class PatientAppointmentCalendarControl : Base
    {
        /// <summary>
        /// Binding source for the scheduler: adding or removing items raises ListChanged, so the
        /// displayed appointments follow this list rather than Scheduler.Appointments.
        /// </summary>
        private readonly BindingList<SchedulerEvent> _events = new BindingList<SchedulerEvent>();
        /// <summary>
        /// Views already configured once, so first-time settings (start date, day count, hidden
        /// all-day area) are applied only on a view's first activation, while PresetSchedulerView
        /// runs on every switch.
        /// </summary>
        private readonly ISet<SchedulerDayViewBase> _schViews = new HashSet<SchedulerDayViewBase>();
        /// <summary>
        /// Cart filter from the last permitted LoadAppointments call, handed to every edit dialog;
        /// null until then or when loaded with null.
        /// </summary>
        private IEnumerable<Guid> _cartGuids;
        /// <summary>
        /// Read once in the constructor; stays false in design mode because the constructor returns
        /// before setting it.
        /// </summary>
        private readonly bool _editAppAllowed;

        private IContainer components;
        private TableLayoutPanel tlpBaseLayout;
        private RadSchedulerNavigator schNavigator;
        private RadScheduler Scheduler;

        public PatientAppointmentCalendarControl()
        {
            InitializeComponent();
            // In the designer this returns before touching the logged-in user, the data source or
            // any event hook.
            if (DesignMode || IsDesignMode)
                return;

            _editAppAllowed = UserIdentity.LoggedInUser.IsAllowed(SecurityRight.EditResidentAppointment);
            // Each mapping string must match a SchedulerEvent property name exactly, because the
            // scheduler resolves the values by name; "Resident" is added as an extra custom
            // mapping after the standard ones.
            var dataSource = new SchedulerBindingDataSource
            {
                EventProvider =
                {
                    Mapping = new AppointmentMappingInfo
                    {
                        Start = "Start",
                        End = "End",
                        Summary = "Summary",
                        Description = "Description",
                        Location = "Location",
                        UniqueId = "UniqueId",
                        StatusId = "Status",
                        AllowEdit = "AllowEdit",
                        AllowDelete = "AllowDelete"
                    }
                }
            };
            ((AppointmentMappingInfo)dataSource.EventProvider.Mapping).Mappings.Add(new SchedulerMapping("Resident", "Resident"));
            // The list is attached after all mappings exist, so the scheduler reads every
            // SchedulerEvent through the complete set of names.
            dataSource.EventProvider.DataSource = _events;
            Scheduler.DataSource = dataSource;

            Scheduler.AppointmentTitleFormat = "{2} {8}{4}{3}{5}";
            Scheduler.AppointmentEditDialogShowing += Scheduler_AppointmentEditDialogShowing;
            Scheduler.ContextMenuOpening += Scheduler_ContextMenuOpening;
            Scheduler.AppointmentFormatting += Scheduler_AppointmentFormatting;

            schNavigator.SearchCompleted += SchedulerNavigator_SearchCompleted;
            schNavigator.SchedulerNavigatorElement.SearchGrid.DataBindingComplete += SearchGrid_DataBindingComplete;
            // ActiveViewType is set to Week in InitializeComponent before ActiveViewChanged is
            // subscribed, so the initial week view is configured by calling the handler directly;
            // it ignores both arguments, so nulls are fine.
            Scheduler_ActiveViewChanged(null, null);
            // CurrentProvider is a static setting, so this replacement applies to navigators
            // beyond this instance.
            LocalizationProvider<SchedulerNavigatorLocalizationProvider>.CurrentProvider =
                new CustomSchedulerNavigatorLocalizationProvider();
        }

        /// <summary>
        /// Wraps one read-only appointment and exposes the mapped properties; all except Resident
        /// are computed from Appointment on each read, so UpdateProperties makes the scheduler
        /// re-read edited values.
        /// </summary>
        private class SchedulerEvent : INotifyPropertyChanged
        {
            public SchedulerEvent(Objects.ReadOnly.PatientAppointment.PatientAppointment appointment)
            {
                Appointment = appointment;
                // Resident is built once here as "Last, First" and not recomputed later.
                Resident = $"{Appointment.LastName}, {Appointment.FirstName}";
            }
            public Objects.ReadOnly.PatientAppointment.PatientAppointment Appointment { get; }

            public DateTime Start => Appointment.ScheduledDateTime;

            /// <summary>
            /// End is start plus duration: 09:00 with DurationMinutes 45 gives 09:45.
            /// </summary>
            public DateTime End => Start + TimeSpan.FromMinutes(Appointment.DurationMinutes);

            public TimeSpan Duration => TimeSpan.FromMinutes(Appointment.DurationMinutes);

            /// <summary>
            /// Over 30 minutes the name goes on a second line; at 30 minutes or less it follows ";
            /// " on one line, e.g. "Title; Last, First".
            /// </summary>
            public string Summary => Duration.TotalMinutes > 30 ?
                Appointment.Title + "\n" + Appointment.LastName + ", " + Appointment.FirstName :
                Appointment.Title + "; " + Appointment.LastName + ", " + Appointment.FirstName;

            public string Description => Appointment.Details;

            public string Resident { get; }

            public string Location => Appointment.Location;

            /// <summary>
            /// Identity is rebuilt from Appointment.Id on every read, so two wrappers of one Id
            /// share an EventId.
            /// </summary>
            public EventId UniqueId => new EventId(Appointment.Id);

            /// <summary>
            /// Always true; the edit dialog itself enforces read-only mode.
            /// </summary>
            public bool AllowEdit { get; } = true;

            /// <summary>
            /// Never set, so always false.
            /// </summary>
            public bool AllowDelete { get; }

            /// <summary>
            /// Constant status value passed to the scheduler's StatusId mapping.
            /// </summary>
            public int Status { get; } = 2;

            /// <summary>
            /// Raises a change for every mapped property except UniqueId and AllowDelete, so the
            /// scheduler redraws the appointment after the dialog changes it.
            /// </summary>
            public void UpdateProperties()
            {
                OnPropertyChanged(nameof(Start));
                OnPropertyChanged(nameof(End));
                OnPropertyChanged(nameof(Duration));
                OnPropertyChanged(nameof(Summary));
                OnPropertyChanged(nameof(Description));
                OnPropertyChanged(nameof(Location));
                OnPropertyChanged(nameof(Status));
                OnPropertyChanged(nameof(AllowEdit));
                OnPropertyChanged(nameof(Resident));
            }

            public event PropertyChangedEventHandler PropertyChanged;

            protected virtual void OnPropertyChanged(string propertyName)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Cell selection wins over appointment selection; null when neither is selected.
        /// </summary>
        public Tuple<DateTime, DateTime> SelectedInterval
        {
            get
            {
                if (Scheduler.SelectionBehavior.HasCellsSelected)
                {
                    var cells = Scheduler.SelectionBehavior.GetSelectedInterval();
                    return new Tuple<DateTime, DateTime>(cells.Start, cells.End);
                }
                if (Scheduler.SelectionBehavior.HasAppointmentsSelected)
                {
                    var appointment = Scheduler.SelectionBehavior.SelectedAppointment;
                    return new Tuple<DateTime, DateTime>(appointment.Start, appointment.End);
                }
                return null;
            }
        }

        /// <summary>
        /// The tooltip shows summary, location and details on three lines.
        /// </summary>
        private void Scheduler_AppointmentFormatting(object sender, SchedulerAppointmentEventArgs e)
        {
            var app = e.Appointment;
            if (app != null)
                e.AppointmentElement.ToolTipText = $"{app.Summary}\n{app.Location}\n{app.Description}";
        }

        /// <summary>
        /// Without the edit right, an appointment menu keeps item 0 (renamed Edit to View) and
        /// loses the items originally at 1 to 4: one removal at index 1, then three more at index 1
        /// as the rest shift. With the right, the items originally at 2, 3 and 4 are removed.
        /// Without the right, any other menu is cancelled. Either path needs at least five items in
        /// the menu.
        /// </summary>
        private void Scheduler_ContextMenuOpening(object sender, SchedulerContextMenuOpeningEventArgs e)
        {
            var i = 2;
            if (e.Element is AppointmentElement && !_editAppAllowed)
            {
                e.Menu.Items[0].Text = e.Menu.Items[0].Text.Replace("Edit", "View");
                e.Menu.Items.RemoveAt(--i);
            }
            else if (!_editAppAllowed)
            {
                e.Cancel = true;
                return;
            }

            e.Menu.Items.RemoveAt(i);
            e.Menu.Items.RemoveAt(i);
            e.Menu.Items.RemoveAt(i);
        }

        private void Scheduler_AppointmentEditDialogShowing(object sender, AppointmentEditDialogShowingEventArgs e)
        {
            // A null data item means the dialog is for a new appointment on an empty slot, which
            // users without the edit right may not create.
            if (!_editAppAllowed && ((IDataBoundItem)e.Appointment)?.DataItem == null)
            {
                e.Cancel = true;
                return;
            }
            // Read-only mode follows the edit right; additions go through AddAppointment and
            // deletions remove the wrapper from _events, which updates the scheduler.
            e.AppointmentEditDialog = new EditAppointmentDialog(this, !_editAppAllowed)
            {
                CardGuids = _cartGuids,
                OnAddCallback = AddAppointment,
                OnDeleteCallback = schEvent => _events.Remove(schEvent)
            };
        }

        /// <summary>
        /// Clears only the scheduler's appointment collection; _events and _cartGuids are left
        /// untouched.
        /// </summary>
        public void Clear()
        {
            Scheduler.Appointments.Clear();
        }

        /// <summary>
        /// Adding to the bound list raises ListChanged, which makes the new appointment appear
        /// without a reload.
        /// </summary>
        public void AddAppointment(Objects.ReadOnly.PatientAppointment.PatientAppointment appointment)
        {
            _events.Add(new SchedulerEvent(appointment));
        }

        public void LoadAppointments(IEnumerable<Guid> cartGuids = null)
        {
            // Without the view right, nothing changes: the previous events and cart filter stay.
            if (!UserIdentity.LoggedInUser.IsAllowed(SecurityRight.ViewResidentAppointment))
                return;

            _cartGuids = cartGuids;
            // List events are suppressed while refilling so the scheduler gets one ResetBindings
            // instead of a notification per item.
            _events.RaiseListChangedEvents = false;
            _events.Clear();
            foreach (var schEvent in PatientAppointmentProvider
                .GetAppointmentsByCarts(_cartGuids)
                .Select(appointment => new SchedulerEvent(appointment)))
            {
                _events.Add(schEvent);
            }
            _events.RaiseListChangedEvents = true;
            _events.ResetBindings();
        }

        public void Print()
        {
            var start = Scheduler.ActiveView.StartDate;
            // EndDate is the last visible day at midnight, so one day is added to include that
            // day's appointments; the dialog receives the original end again. For a week of Mon
            // 00:00 to Sun 00:00 the filter runs to Mon 00:00, and an appointment exactly at that
            // midnight is excluded.
            var end = Scheduler.ActiveView.EndDate.AddDays(1);
            // The filter is half-open, start inclusive and end exclusive, and results are sorted
            // by scheduled time.
            new PatientAppointmentPrintPreviewDialog(_events.Select(x => x.Appointment)
                .Where(x => x.ScheduledDateTime >= start && x.ScheduledDateTime < end)
                .OrderBy(x => x.ScheduledDateTime)
                .ToList(), start, end.AddDays(-1)).ShowDialog();
        }

        /// <summary>
        /// Work time starts and ends at 07:00, so auto-scroll brings 7 AM into view; the ruler
        /// labels whole hours ("h tt", e.g. "7 AM") over half-hour slots. Returns the same view for
        /// chaining.
        /// </summary>
        private SchedulerDayViewBase PresetSchedulerView(SchedulerDayViewBase view)
        {
            view.WorkTime = new TimeInterval(TimeSpan.FromHours(7), TimeSpan.FromHours(7));
            view.AutoScrollToWorkTime = true;
            view.RulerFormatStrings = new RulerFormatStrings("h tt", null, null, null);
            view.RangeFactor = ScaleRange.HalfHour;
            view.RulerWidth = 58;
            return view;
        }

        private void Scheduler_ActiveViewChanged(object sender, SchedulerViewChangedEventArgs args)
        {
            // Week and WorkWeek share the object from GetWeekView; other view types get no
            // presets.
            switch (Scheduler.ActiveViewType)
            {
                case SchedulerViewType.Week:
                case SchedulerViewType.WorkWeek:
                    var weekView = PresetSchedulerView(Scheduler.GetWeekView());
                    if (!_schViews.Contains(weekView))
                    {
                        _schViews.Add(weekView);
                        weekView.ShowAllDayArea = false;
                    }
                    break;
                case SchedulerViewType.Day:
                    var dayView = PresetSchedulerView(Scheduler.GetDayView());
                    if (!_schViews.Contains(dayView))
                    {
                        _schViews.Add(dayView);
                        // On first activation only, the day view opens on today and shows one day;
                        // later visits keep the user's navigation.
                        dayView.StartDate = DateTime.Today;
                        dayView.ShowAllDayArea = false;
                        dayView.DayCount = 1;
                    }
                    break;
            }
        }

        /// <summary>
        /// Runs after each search, hiding four columns from the grid and its column chooser and
        /// renaming two headers; indexing by name requires each of these columns to exist.
        /// </summary>
        private void SchedulerNavigator_SearchCompleted(object sender, EventArgs e)
        {
            var columns = schNavigator.SchedulerNavigatorElement.SearchGrid.MasterTemplate.Columns;
            var background = columns["Background"];
            background.IsVisible = false;
            background.VisibleInColumnChooser = false;

            var resources = columns["Resource"];
            resources.IsVisible = false;
            resources.VisibleInColumnChooser = false;

            var recurrence = columns["Recurrence"];
            recurrence.IsVisible = false;
            recurrence.VisibleInColumnChooser = false;

            var reminder = columns["Reminder"];
            reminder.IsVisible = false;
            reminder.VisibleInColumnChooser = false;

            var title = columns["Summary"];
            title.HeaderText = "Title";

            var description = columns["Description"];
            description.HeaderText = "Details";

            schNavigator.SchedulerNavigatorElement.SearchGrid.BestFitColumns();
        }

        private void SearchGrid_DataBindingComplete(object sender, GridViewBindingCompleteEventArgs e)
        {
            schNavigator.SchedulerNavigatorElement.SearchGrid.BeginUpdate();
            var columns = schNavigator.SchedulerNavigatorElement.SearchGrid.MasterTemplate.Columns;
            // The Resident column is added only once, so repeated bindings keep their column
            // order.
            if (!schNavigator.SchedulerNavigatorElement.SearchGrid.Columns.Contains("Resident"))
            {
                schNavigator.SchedulerNavigatorElement.SearchGrid.Columns.Add("Resident");
                // This assumes the new column lands at index 9, i.e. nine columns precede it, and
                // moves it to the front.
                columns.Move(9, 0);
                // This move runs only when the Resident column is first added.
                columns.Move(3, 2);
            }
            if (schNavigator.SchedulerNavigatorElement.SearchGrid.Rows.Count > 0)
            {
                // AppointmentWrapper keeps its Appointment in a private field, so reflection by
                // that field name is the only route from a grid row to the bound SchedulerEvent;
                // the loop depends on the library keeping that name.
                var appObjFld = typeof(AppointmentWrapper).GetField("appointment", BindingFlags.NonPublic | BindingFlags.Instance);
                foreach (var row in schNavigator.SchedulerNavigatorElement.SearchGrid.Rows)
                {
                    if (!(row.DataBoundItem is AppointmentWrapper appWrapper))
                        continue;
                    var app = (Appointment) appObjFld.GetValue(appWrapper);
                    // Every bound appointment comes from _events, so DataItem is a SchedulerEvent
                    // here.
                    row.Cells["Resident"].Value = ((SchedulerEvent) app.DataItem).Resident;
                }
            }
            // Refresh and best-fit happen inside BeginUpdate/EndUpdate, so the grid redraws once
            // with the filled Resident values.
            schNavigator.SchedulerNavigatorElement.SearchGrid.MasterTemplate.Refresh();
            schNavigator.SchedulerNavigatorElement.SearchGrid.BestFitColumns();
            schNavigator.SchedulerNavigatorElement.SearchGrid.EndUpdate();
        }

        /// <summary>
        /// Disposes designer components before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Configures a week-view scheduler in en-US culture with copy-paste, drag-drop,
        /// multi-select, moving and resizing turned off, so appointments change only through the
        /// dialog. It also sets a navigator that steps by month with the time-zone dropdown hidden.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var schedulerDailyPrintStyle1 = new SchedulerDailyPrintStyle();
            Scheduler = new RadScheduler();
            schNavigator = new RadSchedulerNavigator();
            tlpBaseLayout = new TableLayoutPanel();
            ((ISupportInitialize)Scheduler).BeginInit();
            ((ISupportInitialize)schNavigator).BeginInit();
            tlpBaseLayout.SuspendLayout();
            SuspendLayout();
            // 
            // Scheduler
            // 
            Scheduler.Dock = DockStyle.Fill;
            Scheduler.AutoScroll = true;
            Scheduler.AllowCopyPaste = CopyPasteMode.Disallow;
            Scheduler.AllowDrop = false;
            Scheduler.AllowAppointmentsMultiSelect = false;
            Scheduler.AllowAppointmentMove = false;
            Scheduler.AllowAppointmentResize = false;
            Scheduler.ActiveViewType = SchedulerViewType.Week;
            Scheduler.Culture = new CultureInfo("en-US");
            Scheduler.Location = new Point(0, 0);
            Scheduler.Name = "Scheduler";
            schedulerDailyPrintStyle1.AppointmentFont = new Font("Microsoft Sans Serif", 7.875F, FontStyle.Regular, GraphicsUnit.Point, 0);
            schedulerDailyPrintStyle1.DateEndRange = new DateTime(2018, 10, 8, 0, 0, 0, 0);
            schedulerDailyPrintStyle1.DateHeadingFont = new Font("Microsoft Sans Serif", 7.875F, FontStyle.Bold);
            schedulerDailyPrintStyle1.DateStartRange = new DateTime(2018, 10, 3, 0, 0, 0, 0);
            schedulerDailyPrintStyle1.PageHeadingFont = new Font("Microsoft Sans Serif", 22F, FontStyle.Bold);
            Scheduler.PrintStyle = schedulerDailyPrintStyle1;
            Scheduler.Size = new Size(800, 450);
            Scheduler.TabIndex = 1;
            Scheduler.ActiveViewChanged += Scheduler_ActiveViewChanged;
            // 
            // schNavigator
            // 
            schNavigator.AssociatedScheduler = Scheduler;
            schNavigator.DateFormat = "d";
            schNavigator.Dock = DockStyle.Top;
            schNavigator.Location = new Point(4, 4);
            schNavigator.Name = "schNavigator";
            schNavigator.NavigationStepType = NavigationStepTypes.Month;
            schNavigator.RootElement.StretchVertically = false;
            schNavigator.Size = new Size(800, 100);
            schNavigator.TabIndex = 0;
            schNavigator.SchedulerNavigatorElement.TimeZonesDropDown.Visibility = ElementVisibility.Collapsed;
            // 
            // tlpBaseLayout
            // 
            tlpBaseLayout.ColumnCount = 1;
            tlpBaseLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpBaseLayout.Controls.Add(Scheduler, 0, 1);
            tlpBaseLayout.Controls.Add(schNavigator, 0, 0);
            tlpBaseLayout.Dock = DockStyle.Fill;
            tlpBaseLayout.Location = new Point(0, 0);
            tlpBaseLayout.Margin = new Padding(6);
            tlpBaseLayout.Name = "tlpBaseLayout";
            tlpBaseLayout.RowCount = 2;
            tlpBaseLayout.RowStyles.Add(new RowStyle());
            tlpBaseLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpBaseLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpBaseLayout.Size = new Size(1276, 796);
            tlpBaseLayout.TabIndex = 0;
            // 
            // PatientAppointmentCalendarControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tlpBaseLayout);
            Name = "PatientApointmentControl";
            AutoScaleMode = AutoScaleMode.Font;
            ((ISupportInitialize)Scheduler).EndInit();
            ((ISupportInitialize)schNavigator).EndInit();
            tlpBaseLayout.ResumeLayout(false);
            tlpBaseLayout.PerformLayout();
            ResumeLayout();
        }

        /// <summary>
        /// Stands in for the scheduler's edit dialog and does all its work inside EditAppointment.
        /// </summary>
        private class EditAppointmentDialog : PatientAppointmentDialog, IEditAppointmentDialog
        {
            /// <summary>
            /// Control whose ExecuteLongOperation wraps the dialog work.
            /// </summary>
            private readonly Base _parentControl;
            /// <summary>
            /// True when the user lacks the edit right; existing appointments then open in view
            /// mode.
            /// </summary>
            private readonly bool _readOnlyMode;

            public IEnumerable<Guid> CardGuids { get; set; }

            public Action<Objects.ReadOnly.PatientAppointment.PatientAppointment> OnAddCallback { get; set; }

            public Action<SchedulerEvent> OnDeleteCallback { get; set; }

            public EditAppointmentDialog(Base parentControl, bool readOnlyMode)
            {
                _parentControl = parentControl;
                _readOnlyMode = readOnlyMode;
            }

            /// <summary>
            /// Hides the base overload so the scheduler's interface call lands here. An existing
            /// appointment is viewed in read-only mode, or else edited: on OK it is either removed
            /// through OnDeleteCallback or refreshed through UpdateProperties. A slot without a
            /// data item opens AddNewAppointment for its start and end, and on OK
            /// ModifiedAppointment goes to OnAddCallback. The method always returns false after the
            /// operation.
            /// </summary>
            public new bool EditAppointment(IEvent appointment, ISchedulerData schedulerData)
            {
                _parentControl.ExecuteLongOperation(() =>
                {
                    var schEvent = ((IDataBoundItem)appointment).DataItem as SchedulerEvent;
                    if (_readOnlyMode && schEvent != null)
                        ViewAppointment(CardGuids, schEvent.Appointment);
                    else if (schEvent != null && base.EditAppointment(CardGuids, schEvent.Appointment) == DialogResult.OK)
                    {
                        // Deletion is checked first because a deleted wrapper must leave the list
                        // rather than be refreshed.
                        if (AppointmentWasDeleted)
                        {
                            OnDeleteCallback(schEvent);
                            return;
                        }
                        schEvent.UpdateProperties();
                    }
                    else if (schEvent == null &&
                             AddNewAppointment(CardGuids, appointment.Start, appointment.End) == DialogResult.OK)
                    {
                        OnAddCallback(ModifiedAppointment);
                    }
                    return;
                });
                return false;
            }

            /// <summary>
            /// Recurring appointments are not supported, so this always throws.
            /// </summary>
            void IEditAppointmentDialog.ShowRecurrenceDialog()
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// Forwards to the inherited ShowDialog.
            /// </summary>
            DialogResult IEditAppointmentDialog.ShowDialog()
            {
                return ShowDialog();
            }

            /// <summary>
            /// Maps the interface's Shown event onto the inherited Shown event.
            /// </summary>
            event EventHandler IEditAppointmentDialog.Shown
            {
                add { Shown += value; }
                remove { Shown -= value; }
            }

            
        }

        /// <summary>
        /// Replaces only the "SearchInAppointments" label with "Search"; every other id falls
        /// through to the base provider.
        /// </summary>
        private class CustomSchedulerNavigatorLocalizationProvider : SchedulerNavigatorLocalizationProvider
        {
            public override string GetLocalizedString(string id)
            {
                if ("SearchInAppointments".Equals(id))
                {
                    return "Search";
                }

                return base.GetLocalizedString(id);
            }
        }
    }
}
