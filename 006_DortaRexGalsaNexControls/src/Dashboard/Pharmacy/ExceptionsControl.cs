/*
 * Shows a dashboard panel that lists exceptions for the current organization and cart over a
 * chosen period. The base control's period combo is filled from GetPeriodData and starts at Today.
 * When the user picks an item, the OnPeriodItemChanged handler wired in InitializeComponent stores
 * the interval and calls ReloadData. ReloadData turns the stored interval into a start and end
 * date, fetches the list and hands it to the embedded list control. It then refreshes the count
 * that GetDataMeasure reports.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.Dashboard.Pharmacy.GridControls;
using DortaRex.GalsaNex.Objects.Dashboard.Pharmacy;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Controls.Dashboard.Pharmacy
{
    public class ExceptionsControl : BaseDashboardControl
    {
        /// <summary>
        /// Interval read by every reload; until the first period change it holds the enum's default
        /// value, which is not necessarily Today.
        /// </summary>
        PeriodComboBoxItem.PeriodInterval _selectedInverval;

        private System.ComponentModel.IContainer components = null;
        private ExceptionsListControl elControl;

        public ExceptionsControl()
        {
            InitializeComponent();
        }

        public override object Grid
        {
            get { return this.elControl.Grid; }
        }

        protected override IComboBoxData GetPeriodData()
        {
            List<IComboBoxItem> items = new List<IComboBoxItem>()
            {
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Today),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Yesterday),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Last3Days),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Last7Days),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Last30Days),
            };

            PeriodComdoBoxData data = new PeriodComdoBoxData(items);

            return data;
        }

        public override object GetDataMeasure()
        {
            var dataSource = this.elControl.DataSource;

            // Reports zero rather than failing when nothing has been loaded yet.
            return dataSource != null ? dataSource.Count : 0;
        }

        protected override object GetDefaultPeriodValue()
        {
            return PeriodComboBoxItem.PeriodInterval.Today;
        }

        public override void ReloadData()
        {
            DateTime startDate;
            DateTime endDate;
            // Both dates come back through out parameters, so they are set here before the query
            // runs.
            PeriodComboBoxItem.GetDatesForPeriod(_selectedInverval, out startDate, out endDate);

            var list = ExceptionsList.Get(Organization.OrganizationId, this.CartGuid, startDate, endDate);
                    
            this.elControl.DataSource = list;

            // Called only after the new list is in place, because GetDataMeasure reads the count
            // from the list control.
            UpdateDataMeasure();
        }

        private void PeriodItemChanged(object selectedItemTag)
        {
            // Unboxing throws InvalidCastException if the tag is not a PeriodInterval.
            PeriodComboBoxItem.PeriodInterval selInterval = (PeriodComboBoxItem.PeriodInterval)selectedItemTag;
            BindExceptionData(selInterval);
        }

        private void BindExceptionData(PeriodComboBoxItem.PeriodInterval selectedInterval)
        {
            // Stored before the reload because ReloadData reads this field, not the argument.
            this._selectedInverval = selectedInterval;
            ReloadData();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The period handler is attached here, so every later period pick goes through
        /// PeriodItemChanged and ends in ReloadData.
        /// </summary>
        private void InitializeComponent()
        {
            this.elControl = new ExceptionsListControl();
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).BeginInit();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbDate
            // 
            this.cbDate.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.elControl);
            // 
            // elControl
            // 
            this.elControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.elControl.DataSource = null;
            this.elControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elControl.Location = new System.Drawing.Point(0, 0);
            this.elControl.Name = "elControl";
            this.elControl.Size = new System.Drawing.Size(400, 360);
            this.elControl.TabIndex = 0;
            // 
            // ExceptionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Exceptions";
            this.IsPrintable = true;
            this.IsReloadable = true;
            this.Name = "ExceptionsControl";
            this.ReportName = "Exceptions";
            this.OnPeriodItemChanged += new ComboBoxItemSelected(this.PeriodItemChanged);
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
