/*
 * Shows a picture-box drop-down button whose drop-down content is a FacilityTasksDashboard, and
 * paints a count bubble from the task counts that OrganizationTaskMonitor reports. Opening the
 * drop-down stops the monitor and loads the dashboard's tasks, and closing it resumes the monitor.
 * When the dashboard raises ShowNotificationConsole, the button closes the drop-down and raises
 * ShowTaskCenter. The button is hidden while OfflineMonitor reports no connection. The constructor
 * subscribes to the monitor singleton and to the static OfflineMonitor event, and Dispose removes
 * both handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Notifications;
using DortaRex.GalsaNex.Objects.Business.FacilityTasks;
using DortaRex.GalsaNex.Objects.Offline;

namespace DortaRex.GalsaNex.Controls.FacilityTasks
{
    public class FacilityTasksDropDownButton : PictureBoxDropDownControl
    {
        /// <summary>
        /// Created once in the constructor and reused as the drop-down content every time the
        /// drop-down opens.
        /// </summary>
        private FacilityTasksDashboard _facilityTaskDashboard;
        /// <summary>
        /// The latest counts from NumberOfDueTaskHasChanged; OnPaint reads them to decide whether
        /// to draw the bubble and in which colours.
        /// </summary>
        private int _taskCount = 0;
        private int _dueCount = 0;
        private int _overDueCount = 0;


        /// <summary>
        /// Raised after the drop-down is closed, whenever the dashboard raises
        /// ShowNotificationConsole.
        /// </summary>
        public event EventHandler ShowTaskCenter;

        public FacilityTasksDropDownButton()
        {
            InitializeComponent();

            OrganizationTaskMonitor.Instance.NumberOfDueTaskHasChanged += 
                new OrganizationTaskMonitor.NumberOfDueTaskHasChangedEventHandler(Instance_NumberOfDueTaskHasChanged);

            //create an instance of the dashboard user control.  This will be used for the dropdown content
            _facilityTaskDashboard = new FacilityTasksDashboard();
            _facilityTaskDashboard.ShowNotificationConsole += new System.EventHandler(onShowNotificationConsole);

            //Initialize the dropdown with our content user control (which is our instance variable _facilityTaskDashboard)
            InitializeDropDown(_facilityTaskDashboard);
            DropStateChanged += new DropWindowArgs(DropState_Changed);

            OfflineMonitor.ConnectionStateChanged += new OfflineMonitor.ConnectionStateChangedEventHandler(OfflineMonitor_ConnectionStateChanged);
            // Starts in the same state that the connection handler keeps: hidden while offline,
            // visible while connected.
            this.Visible = !OfflineMonitor.CurrentlyOffline;
        }

        private void OfflineMonitor_ConnectionStateChanged(OfflineMonitor sender, bool connected)
        {
            // The event can arrive on a thread other than the control's; BeginInvoke queues this
            // same handler with the same arguments on the control's thread and returns without
            // waiting, so Visible is only ever set on that thread.
            if (this.InvokeRequired)
            {
                OfflineMonitor.ConnectionStateChangedEventHandler d = new OfflineMonitor.ConnectionStateChangedEventHandler(OfflineMonitor_ConnectionStateChanged);
                this.BeginInvoke(d, sender, connected);
                return;
            }
            else
                this.Visible = connected;
        }

        private void onShowNotificationConsole(object sender, System.EventArgs e)
        {
            CloseDropDown();
            
            if (ShowTaskCenter != null)
                ShowTaskCenter(this, EventArgs.Empty);
        }


        /// <summary>
        /// On Dropping, it stops the monitor, loads the dashboard and copies the dashboard's
        /// BackColor so the button matches the open panel; a load failure is shown in a message
        /// box, and the previous cursor is restored either way. On Closing, it makes the background
        /// transparent again and resumes monitoring, which also happens after a failed load.
        /// </summary>
        private void DropState_Changed(eDropDownState state)
        {
            if (state == eDropDownState.Closing)
            {
                    this.BackColor = System.Drawing.Color.Transparent;
                    OrganizationTaskMonitor.Instance.ResumeMonitoring();
            }
            else if (state == eDropDownState.Dropping)
            {
                System.Windows.Forms.Cursor lastCursor = this.Cursor;
                try
                {
                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    OrganizationTaskMonitor.Instance.StopMonitoring();
                    _facilityTaskDashboard.LoadTaskToDashboards();
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    this.BackColor = _facilityTaskDashboard.BackColor;
                }
                catch (Exception ex)
                {
                    MessageBoxOK.ShowMessageBox("Error", ex.Message, FindForm());
                }
                finally
                {
                    this.Cursor = lastCursor;
                }
            }
            // Repaints on every state change, including states other than Dropping and Closing.
            this.Invalidate();
        }

        /// <summary>
        /// Stores all three counts together before repainting, so the bubble's text and colour come
        /// from the same report.
        /// </summary>
        private void Instance_NumberOfDueTaskHasChanged(int allTask, int dueTask, int overDueTask)
        {
            _taskCount = allTask;
            _dueCount = dueTask;
            _overDueCount = overDueTask;
            this.Invalidate();
        }

      
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            
            // Draws no bubble when there are no tasks; due or overdue counts alone draw nothing.
            if (_taskCount > 0)
            {
                PointF point = new PointF(Image.Width - 8, Image.Height - 13);
                Color backColor = Color.Gray;
                Color textColor = Color.White;


                switch (_taskCount.ToString().Length)
                {
                    case (1):
                        point.X -= 2;
                        break;

                    case (2):
                        point.X -= 4;
                        break;
                    case (3):
                        point.X -= 8;
                        break;

                }

                // Overdue takes precedence over due. For example, 5 tasks with 2 due and 1 overdue
                // give red with white text; 5 tasks with 2 due and 0 overdue give gold with black
                // text; with none due or overdue the bubble stays gray with white text.
                if (_overDueCount > 0)
                {
                    backColor = Color.Red;
                    textColor = Color.White;
                }
                else  if (_dueCount > 0)
                {
                    backColor = Color.Gold;
                    textColor = Color.Black;
                }



                // The bubble is given the whole control rectangle and shows the total task count.
                ControlsCommon.DrawTextBubble(pe.Graphics, _taskCount.ToString(), backColor, textColor, new Rectangle(new Point(0, 0), this.Size));
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            // The monitor singleton and the static OfflineMonitor event would otherwise keep
            // referring to this control after disposal. Removing a newly built delegate works
            // because delegates compare equal by target and method.
            if (disposing)
            {
                OrganizationTaskMonitor.Instance.NumberOfDueTaskHasChanged -=
                    new OrganizationTaskMonitor.NumberOfDueTaskHasChangedEventHandler(Instance_NumberOfDueTaskHasChanged);
                OfflineMonitor.ConnectionStateChanged -= new OfflineMonitor.ConnectionStateChangedEventHandler(OfflineMonitor_ConnectionStateChanged);
            }
            base.Dispose( disposing );
        }

        private System.ComponentModel.IContainer components;

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

        }
        #endregion
    }
}
