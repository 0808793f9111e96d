using DortaRex.GalsaNex.Controls.Simple.Base;
using DortaRex.GalsaNex.Objects.Business.Base;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.Simple
{
    /// <summary>
    /// Opens a VitalDataToCollectPopup for whichever vitals and charting objects have been assigned
    /// through the write-only VitalsToObject and ChartingToObject properties. The popup's title
    /// names the parts it shows, and a new popup is created each time it opens.
    /// </summary>
    public class VitalSignEntry : MultiSelectEntry
    {
        /// <summary>
        /// Section titles, combined with padding when both sections are shown.
        /// </summary>
        static string _vitalsTitle = " Vitals:";
        static string _chartingTitle = " Charting:";
        private IVitalsToRecordObject _vitalsToObject;
        private IRequiredChartingToRecordObject _chartingToObject;
        private System.ComponentModel.IContainer components;

        public VitalSignEntry()
        {
            InitializeComponent();
        }

        public IVitalsToRecordObject VitalsToObject
        {
            set { _vitalsToObject = value; }
        }

        public IRequiredChartingToRecordObject ChartingToObject
        {
            set { _chartingToObject = value; }
        }

        /// <summary>
        /// Opening the popup from the base class goes through the same checks as a direct call to
        /// ShowPopupControl.
        /// </summary>
        protected override void OnPopup()
        {
            ShowPopupControl();
        }

        public void ShowPopupControl()
        {
            // With neither object assigned, no popup is shown.
            if (_vitalsToObject == null && _chartingToObject == null)
            {
                // no vitals and no charting to show...
                return;
            }

            // Both objects give both titles separated by spaces; with one object, only that
            // object's title is used.
            string title = (_vitalsToObject != null && _chartingToObject != null)
                ? (_vitalsTitle + "                          " + _chartingTitle)
                    : _vitalsToObject != null
                        ? _vitalsTitle  
                        :_chartingToObject != null
                            ? _chartingTitle
                            : string.Empty;
            
            // A fresh popup is built on every call and given this control as its parent.
            VitalDataToCollectPopup popup = new VitalDataToCollectPopup(_vitalsToObject, _chartingToObject);
            popup.ParentControl = this;
            popup.Title = title;
            popup.Show();   
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // VitalSignEntry
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "VitalSignEntry";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
