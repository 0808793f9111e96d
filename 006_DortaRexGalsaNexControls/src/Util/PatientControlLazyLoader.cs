/*
 * Defers creating patient controls until their tab is shown with a patient, then passes later
 * patient changes on to them. RegisterControl records a tab, a host control and a control type;
 * SetPatient, called with the current tab, creates any control that does not exist yet and assigns
 * the patient. Order-suspension events from created controls are raised again through this class's
 * own event, and UpdateSuspendedOrders pushes suspensions down to those same controls. Created
 * controls are disposed together with the parent control passed to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.OrderMgmt;
using DortaRex.GalsaNex.Objects.Business;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Objects.Business.Common;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Controls.Util
{
    /// <summary>
    /// Common functions to load a control when its containing tab is first brought up.
    /// </summary>
    public class PatientControlLazyLoader
    {
        /// <summary>
        /// triggered when an order on a patient's screen is suspended by a nurse, so other patient-screens can update accordingly
        /// </summary>
        public event TreatmentEditControl.OrdersWereSuspendedDelegate OrdersWereSuspendedEventHandler;

        /// <summary>
        /// One wrapper per registered control; ControlToInit stays null until SetPatient first
        /// creates the control.
        /// </summary>
        private List<PatientControlWrapper> _ctls = new List<PatientControlWrapper>();

        #region Construct / Destruct

        public PatientControlLazyLoader(Control parentControl)
        {
            parentControl.Disposed += ParentControl_Disposed;
        }

        /// <summary>
        /// Only controls that have actually been created are disposed.
        /// </summary>
        private void ParentControl_Disposed(object sender, EventArgs e)
        {
            var ctlstoCleanup = _ctls.Where(x => x.ControlToInit != null).ToList();
            foreach (var wrapper in ctlstoCleanup)
            {
                wrapper.ControlToInit.Dispose();
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Several registrations may share one tab, and SetPatient then handles each of them.
        /// </summary>
        public void RegisterControl<T>(RadPageViewPage tab, Control parentCtl, string loadMetricName) where T : IPatientLazyLoadControl
        {
            _ctls.Add(new PatientControlWrapper { Tab = tab, ParentControl = parentCtl, ControlType = typeof(T), MetricLoadName = loadMetricName});
        }

        public void SetPatient(RadPageViewPage currentTab, PatientInfo pat)
        {
            var currentWrapper = _ctls.Where(x => x.Tab == currentTab);

            foreach (var wrapper in currentWrapper)
            {
                // Creation waits for a non-null patient, so a null patient never creates a
                // control.
                if (wrapper.ControlToInit == null && pat != null)
                {
                    // The temporary label and its font are disposed when the using blocks end,
                    // after the label has been removed from the host.
                    using (Font loadingFont = new Font(FontFamily.GenericSansSerif, 14.0F, FontStyle.Italic))
                    using (Label lblLoading = new Label() {Text = "Loading ...", BackColor = Color.White, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = loadingFont })
                    {
                        wrapper.ParentControl.Controls.Add(lblLoading);
                        wrapper.ParentControl.Refresh();

                        // T must have a public parameterless constructor and derive from Base, or
                        // these calls throw.
                        IPatientLazyLoadControl ctlInterface = (IPatientLazyLoadControl)Activator.CreateInstance(wrapper.ControlType);
                        var ctl = (Base)ctlInterface;
                        ctl.AutoScroll = true;
                        ctl.Dock = DockStyle.Fill;
                        ctl.Location = new Point(0, 0);
                        ctl.RaiseDataChangedEvents = false;
                        ctl.Size = wrapper.ParentControl.ClientSize;
                        wrapper.ParentControl.Controls.Add(ctl);
                        ctl.ResumeLayout(true);                     // load it.

                        wrapper.ControlToInit = ctlInterface;
                        wrapper.ParentControl.Controls.Remove(lblLoading);

                        if (ctlInterface is IPatientLazyLoadControl_ShareSuspendEvents)
                        {
                             var suspendCtl = (IPatientLazyLoadControl_ShareSuspendEvents)ctlInterface;
                            suspendCtl.OrdersWereSuspendedEventHandler += PatientControlLazyLoader_OrdersWereSuspendedEventHandler;
                        }
                    }
                }
                if (wrapper.ControlToInit == null) continue;

                // Skips reassigning the same patient; a null pat still clears a control that holds
                // a patient.
                if(wrapper.ControlToInit.Patient != null && pat?.PatientGUID == wrapper.ControlToInit.Patient.PatientGUID)
                    continue;

                var metric = Objects.Business.Common.ClientMetrics.StartMetric(wrapper.MetricLoadName, true);
                wrapper.ControlToInit.Patient = pat;
                // The elapsed time is logged only when a patient was actually loaded, not when one
                // was cleared.
                if(pat != null) metric.LogElapsed();
            }
        }

        void PatientControlLazyLoader_OrdersWereSuspendedEventHandler(List<Guid> guids, TreatmentSuspension suspendInfo)
        {
            if (OrdersWereSuspendedEventHandler != null)
            {
                //bubble the event up again
                OrdersWereSuspendedEventHandler(guids, suspendInfo);
            }
        }


        /// <summary>
        /// Only created controls that share suspend events are updated; a null currentPatient falls
        /// back to each control's own patient.
        /// </summary>
        public void UpdateSuspendedOrders(List<Guid> guids, TreatmentSuspension suspendInfo, PatientInfo currentPatient)
        {
            var subscriberCtrls = _ctls.Where(x => x.ControlToInit != null && x.ControlToInit is IPatientLazyLoadControl_ShareSuspendEvents);
            foreach (var wrapper in subscriberCtrls)
            {
                var suspendCtl = (IPatientLazyLoadControl_ShareSuspendEvents)wrapper.ControlToInit;
                suspendCtl.UpdateSuspendedOrders(guids, suspendInfo, currentPatient ?? wrapper.ControlToInit.Patient);
            }
        }

        #endregion
    }
}
