/*
 * Lists recorded exceptions in a grid for a period picked from a combo box. Choosing a period
 * stores it and reloads. GetData turns the interval into start and end dates and queries
 * exceptions for the organization, cart and filter, and ReloadData binds the result to the grid
 * and updates the measure.
 */
using System;
using System.Collections.Generic;
using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Objects.Dashboard.Facility;
using DortaRex.GalsaNex.Objects.FacilityDashboard;

namespace DortaRex.GalsaNex.Controls.Dashboard.Facility
{
    using Enum = Objects.Dashboard.Enum;

    public partial class ExceptionsControl : BaseDashboardControl
    {
        public ExceptionsControl()
        {
            InitializeComponent();

            // Turns filtering on in code, since the designer setup for this control leaves it
            // unset.
            IsFilterable = true;
        }

        /// <summary>
        /// Holds the enum's default value until PeriodItemChanged first runs, so an earlier GetData
        /// uses that value, not necessarily the Today returned by GetDefaultPeriodValue.
        /// </summary>
        private PeriodComboBoxItem.PeriodInterval _selectedInverval;

        public override object Grid
        {
            get { return elControl.Grid; }
        }

        protected override IComboBoxData GetPeriodData()
        {
            // The four period choices appear in this order.
            return new PeriodComdoBoxData(new List<IComboBoxItem>
                    {
                        new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Today),
                        new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Yesterday),
                        new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Last3Days),
                        new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Last7Days)
                    });
        }

        public override object GetDataMeasure()
        {
            var dataSource = elControl.DataSource;
            // Row count of the bound list, or 0 when nothing is bound.
            return dataSource != null ? dataSource.Count : 0;
        }

        protected override object GetDefaultPeriodValue()
        {
            return PeriodComboBoxItem.PeriodInterval.Today;
        }

        public override void ReloadData()
        {
            ReloadData(GetData());
        }

        public override void ReloadData(object newData)
        {
            // A null newData unbinds the grid, and the measure then falls to 0.
            elControl.DataSource = (ExceptionsList)newData;
            UpdateDataMeasure();
        }

        public override object GetData()
        {
            DateTime startDate, endDate;
            PeriodComboBoxItem.GetDatesForPeriod(_selectedInverval, out startDate, out endDate);
            return ExceptionsList.Get(Organization.OrganizationId, Organization.OrganizationGUID, CartGuid, startDate, endDate, Filter);
        }

        protected override PeriodComboBoxItem.PeriodInterval? SelectedInverval
        {
            get { return _selectedInverval; }
        }

        private void PeriodItemChanged(object selectedItemTag)
        {
            // Unboxing the tag fails for anything other than a PeriodInterval.
            var selectedInterval = (PeriodComboBoxItem.PeriodInterval) selectedItemTag;
            BindExceptionData(selectedInterval);
        }

        private void BindExceptionData(PeriodComboBoxItem.PeriodInterval selectedInterval)
        {
            _selectedInverval = selectedInterval;
            ReloadData();
        }
    }
}
