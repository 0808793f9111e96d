using System;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Objects.Dashboard.Pharmacy;
using DortaRex.GalsaNex.Objects;

namespace DortaRex.GalsaNex.Controls.Dashboard.Pharmacy
{
    /// <summary>
    /// Dashboard control providing a list of orders the expire soon
    /// for the pharmacy manager.
    /// </summary>
    public partial class OrdersExpiringSoonControl : BaseDashboardControl
    {
        #region Private Variables        

        private PeriodComboBoxItem.PeriodInterval _selectedInverval;


        #endregion

        #region Public Members

        public OrdersExpiringSoonControl()
        {
            // The period handler is hooked in the designer, and there are no filter controls to
            // set up.
            this.InitializeComponent();               
        }

        #endregion

        #region BaseDashboardControl Overrides

        public override object Grid
        {
            get { return this.oesControl.Grid; }
        }

        protected override IComboBoxData GetPeriodData()
        {
            // Only forward-looking periods are offered because the list covers orders expiring
            // ahead. Today is also the default.
            return new PeriodComdoBoxData(new List<IComboBoxItem>
            {
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Today),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Next3Days),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Next7Days),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Next30Days)
            });
        }

        public override object GetDataMeasure()
        {
            // The row count is used as the panel's measure, and it is 0 while nothing is bound.
            OrdersExpiringSoonList oesl = this.oesControl.DataSource;
            return (oesl != null ? oesl.Count : 0);
        }


        protected override object GetDefaultPeriodValue()
        {
            return PeriodComboBoxItem.PeriodInterval.Today;
        }

        /// <summary>		
        /// Specific code to refresh the control with the current data.
        /// No Parameters are passed to this method.This method is meant to be called from outside,
        /// e.g.if the data needs to be reoloaded without changing the date selection.We still need 
        ///a public method to reload data without having to reload the data.		
        /// </summary>		
        public override void ReloadData()
        {
            this.ReloadData(this.GetData());
        }

        /// <summary>		
        /// Specific code to refresh the control with new data passed in as a parameter.		
        /// </summary>		
        /// <param name="newData">The new data.</param>		
        public override void ReloadData(object newData)
        {
            // The cast throws for any other type. Null is accepted and gives a measure of 0. No
            // explicit grid update follows here, unlike the manual orders panel.
            this.oesControl.DataSource = (OrdersExpiringSoonList)newData;
            UpdateDataMeasure();
        }
        #endregion

        #region Event Handlers

        private void PeriodItemChanged(object selectedItemTag)
        {
            PeriodComboBoxItem.PeriodInterval periodInterval = (PeriodComboBoxItem.PeriodInterval)selectedItemTag;
            BindExceptionData(periodInterval);
        }        

        private void BindExceptionData(PeriodComboBoxItem.PeriodInterval selectedInterval)
        {
            // This is stored before reloading because GetData reads this field.
            this._selectedInverval = selectedInterval;
            this.ReloadData();
        }

  #endregion

        public override object GetData()
        {
            DateTime startDate;
            DateTime endDate;
            // The dates are resolved once, before the fetch. No status or order-type filter
            // applies to this list.
            PeriodComboBoxItem.GetDatesForPeriod(this._selectedInverval, out startDate, out endDate);
            return GetMultServerData<OrdersExpiringSoonList, OrderExpiringSoonInfo>(() =>
            {
                return OrdersExpiringSoonList.Get(base.Organization.OrganizationId, base.CartGuid, startDate
                    , endDate);
            });
        }
    }
}
