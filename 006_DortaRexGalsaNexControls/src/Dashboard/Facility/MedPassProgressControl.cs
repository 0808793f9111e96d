/*
 * Shows today's med pass progress table for the organization and cart. GetData queries progress
 * from midnight through 23:59:59 today under the current filter, ReloadData binds the result, and
 * the data measure is the rounded TotalAgeDone.
 */
using System;
using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Dashboard.Enum;
using DortaRex.GalsaNex.Objects.FacilityDashboard;

namespace DortaRex.GalsaNex.Controls.Dashboard.Facility
{
    public partial class MedPassProgressControl : BaseDashboardControl
    {
        public MedPassProgressControl()
        {
            InitializeComponent();
        }

        public override object Grid
        {
            get { return mppcControl.Grid; }
        }

        public override object GetDataMeasure()
        {
            var dataSource = mppcControl.DataSource;
            // Math.Round rounds halves to even by default, so 12.5 gives 12 and 13.5 gives 14. The
            // literal 0.0 keeps the result a double when nothing is bound.
            return dataSource != null ? Math.Round(dataSource.TotalAgeDone) : 0.0;
        }

        public override void ReloadData()
        {
            ReloadData(GetData());
        }

        public override void ReloadData(object newData)
        {
            mppcControl.DataSource = (MedPassProgressList) newData;
            UpdateDataMeasure();
        }

        public override object GetData()
        {
            int organizationId           = Organization.OrganizationId;
            Guid organizationGuid        = Organization.OrganizationGUID;
            Guid cartGuid                = CartGuid;
            // False rather than an exception when no current facility is set.
            bool isAlternateMarDeviceApp = EnvironmentInfo.CurrentFacility != null && EnvironmentInfo.CurrentFacility.EnableAltMedCart;
            DateTime beginDate           = DateTime.Today;
            // Last second of today: day D plus one day is D+1 at 00:00:00, and minus one second
            // gives 23:59:59 on D.
            DateTime endDate             = DateTime.Today.AddDays(1).AddSeconds(-1);
            TreatmentFilter filter       = Filter;

            return MedPassProgressList.Get(organizationId, organizationGuid, cartGuid, isAlternateMarDeviceApp, beginDate, endDate, filter);
        }
    }
}
