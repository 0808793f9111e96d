/*
 * Lists one card per patient in a scrolling flow panel, fed by assigning Reminders. Each
 * assignment rebuilds the list on the UI thread: patients are sorted by last name, cards are taken
 * from ControlCache by position or created, and the list stops once the running reminder count
 * passes 200, ending with a red label. Cards forward Med Pass and shift-change requests outward,
 * and a card whose reminders drop to zero is removed before RemindersChanged is raised. Every
 * Layout event refits the card widths to the panel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Controls.MedPass
{
    public partial class PatientRemindersControl : BaseControls.Base
    {
        private PatientReminders _patientReminders;

        /// <summary>
        /// Each instance keeps its own cache and reuses these cards by position.
        /// Controls.Clear does not dispose children, which is what keeps them reusable.
        /// </summary>
        private readonly List<PatientReminderControl> ControlCache = new List<PatientReminderControl>();

        public PatientRemindersControl()
        {
            InitializeComponent();
        }

        public event PatientReminderControl.NeedToOpenMedPassEvent NeedToOpenMedPassEventHandler = delegate { };
        public event PatientReminderControl.NeedToGoToShiftChange NeedToGoToShiftChange;

        public PatientReminders Reminders
        {
            get { return _patientReminders; }
            set
            {
                _patientReminders = value;
                CreateControls();
            }
        }

        public int ReminderCount
        {
            get { return PatientRemindersPanel.Controls.Count; }
        }

        public event EventHandler RemindersChanged;

        private void CreateControls()
        {
            // When called from another thread the method reenters itself through Invoke, so the
            // rest always runs on the control's thread.
            if (InvokeRequired)
            {
                Invoke(new CreateControlsDelegate(CreateControls));
                return;
            }
            try
            {
                PatientRemindersPanel.SuspendLayout();
                // The only Label added here is the end-of-list label; it and the font created for
                // it are disposed, while cached cards are just removed by Clear and stay usable.
                for (int i = PatientRemindersPanel.Controls.Count - 1; i >= 0; i--)
                {
                    Label oldLabel = PatientRemindersPanel.Controls[i] as Label;
                    if (oldLabel != null)
                    {
                        Font oldFont = oldLabel.Font;
                        oldLabel.Dispose();
                        oldFont.Dispose();
                    }
                }
                PatientRemindersPanel.Controls.Clear();
                // A null Reminders leaves the panel empty.
                if (_patientReminders != null)
                {
                    int counter = 0;
                    // Disposed cards are dropped so they are never added again; the loop runs
                    // backwards so RemoveAt skips no entries.
                    for (int index = ControlCache.Count - 1; index >= 0; index--)
                    {
                        if (ControlCache[index].IsDisposed)
                        {
                            ControlCache.RemoveAt(index);
                        }
                    }
                    int controlIndex = 0;
                    foreach (PatientReminder patientReminder in Util.PatientRemindersHelper.SortByLastName(_patientReminders))
                    {
                        PatientReminderControl newControl;
                        // Handlers are attached when a card is first created; the change handler
                        // is attached again when a cached card is reused.
                        if (controlIndex >= ControlCache.Count)
                        {
                            newControl = new PatientReminderControl();
                            newControl.RemindersChanged += OnRemindersChanged;
                            newControl.NeedToOpenMedPassEventHandler += newControl_NeedToOpenMedPass;
                            newControl.OnNeedToGoToShiftChange += OnNeedToGoToShiftChange;
                            ControlCache.Add(newControl);
                        }
                        else
                        {
                            newControl = ControlCache[controlIndex];
                            // Removing before adding leaves exactly one subscription, whether or
                            // not the earlier one was taken off when the card emptied.
                            newControl.RemindersChanged -= OnRemindersChanged;
                            newControl.RemindersChanged += OnRemindersChanged;
                        }
                        newControl.Reminder = patientReminder;
                        PatientRemindersPanel.Controls.Add(newControl);
                        // Adds the patient's reminders plus one for a bowel alert; stock-check
                        // cards are not counted. With 120 and then 90 reminders, the total reaches
                        // 210 after the second card, which is still shown, and the label follows
                        // it.
                        counter = counter + patientReminder.Reminders.Count + (patientReminder.HaveBowelAlert ? 1 : 0);
                        if (counter > 200)
                        {
                            Label endOfList = new Label
                            {
                                ForeColor = Color.DarkRed,
                                Text = "<< End of List - Only First 200 Reminders Displayed. >>",
                                Font = new Font(Font.FontFamily, 10f, FontStyle.Bold),
                                TextAlign = ContentAlignment.BottomCenter

                            };
                            PatientRemindersPanel.Controls.Add(endOfList);
                            break;
                        }
                        controlIndex++;
                    }
                    RenderControls();
                }
            }
            finally
            {
                PatientRemindersPanel.ResumeLayout();
            }
        }

        private delegate void CreateControlsDelegate();

        /// <summary>
        /// Sets every child to the panel width less 25 pixels; the flow panel places them, so top
        /// has no effect on position.
        /// </summary>
        private void RenderControls()
        {
            SuspendLayout();

            int top = 1;
            foreach (Control newControl in PatientRemindersPanel.Controls)
            {
                newControl.Width = PatientRemindersPanel.Width - 25;
                top += newControl.Height;
            }
            ResumeLayout();
        }

        private void OnRemindersChanged()
        {
            if (RemindersChanged!=null) RemindersChanged(this, new EventArgs());
        }

        /// <summary>
        /// Acts only when the sending card has no children left: it is unsubscribed and taken off
        /// the panel but stays in ControlCache for reuse, then listeners are told and widths are
        /// reapplied.
        /// </summary>
        private void OnRemindersChanged(object sender, EventArgs e)
        {
            if (sender is PatientReminderControl)
            {
                PatientReminderControl control = (PatientReminderControl) sender;
                if (control.ReminderCount == 0)
                {
                    control.RemindersChanged -= OnRemindersChanged;
                    control.Parent.Controls.Remove(control);
                    OnRemindersChanged();
                    RenderControls();
                }
            }
        }

        private void newControl_NeedToOpenMedPass(PatientReminder reminder)
        {
            NeedToOpenMedPassEventHandler(reminder);
        }

        private void OnNeedToGoToShiftChange(PatientReminder patientReminder)
        {
          // Raised only when a handler is attached.
          NeedToGoToShiftChange?.Invoke(patientReminder);
        }

        private void PatientRemindersControl_Layout(object sender, LayoutEventArgs e)
        {
            RenderControls();
        }
    }
}
