using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.UserControls.Controls;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.UserControls
{
	/// <summary>
	/// UserControl for editing GalsaNex Settings/Configuration
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]public partial class DropDownMenusSettings : UserControl
	{
		public DropDownMenusSettings()
		{
			InitializeComponent();

			// if not in design mode
            if (!Base.InDesignMode(this))
			{
				// check to see if current user has rights to access this form
				// if not - throw an exception
				UserIdentity.LoggedInUser.CheckAllowed(global::GalsaNex.Security.SecurityRight.EditFacilityDropdowns);

				// This reads CurrentFacility without a null check, so a facility must be set. It
				// runs only after the rights check has passed.
				DisableUnsupportedItems();
				Base.LocalizeControl(this);
			}

			// set the current tab page to be the default one
			tabSettings.SelectedPage = tpCarts;

			// This runs outside the design-mode check, so the ADLs feature is applied in the
			// designer too.
			ApplyFeatureList();
		}

		protected override void OnLoad(EventArgs e)
		{
			// The cache is cleared before loading so each visit reads fresh lists, and cleared
			// again on leave so other screens don't get values edited here.
			DataCache.ClearAll();
			LoadDataToControls();
			base.OnLoad(e);
		}

		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			DataCache.ClearAll();
		}

		/// <summary>
		/// The settings screens require a connectiion to be open before they can load the grids
		/// and paging controls.
		/// </summary>
		private void LoadDataToControls()
		{
			commonTimesControl.LoadTimes();
			commonSchedulesControl1.LoadSchedules();

			// Times and schedules still load with no current facility; only the patient-centered
			// care flag is skipped.
			if (EnvironmentInfo.CurrentFacility != null)
			{
				commonTimesControl.IsPtCenteredCareUsed = EnvironmentInfo.CurrentFacility.EnablePtCenteredCare;
				commonSchedulesControl1.IsPtCenteredCareUsed = EnvironmentInfo.CurrentFacility.EnablePtCenteredCare;
			}
            vitalSignsControl1.LoadVitals();
        }

		private void DisableUnsupportedItems()
		{
			// remove unsupplied menus

			//BEHAVIORS
			bool isIndivVisible = EnvironmentInfo.CurrentFacility.BehaviorEnabled;
			// end behaviors

			//SIDE EFFECTS
			if (!isIndivVisible || !EnvironmentInfo.FeatureList.Behavior)
			{
				RemoveTab(tpSideEffects);
			}

			// end side effects

			//INTERVENTIONS
			bool bVisible = EnvironmentInfo.CurrentFacility.EnableNonPharmInterventions;
			// The interventions tab is removed only when behaviors are unavailable and
			// non-pharmacological interventions are also disabled; either one keeps it.
			if (!isIndivVisible || !EnvironmentInfo.FeatureList.Behavior)
			{
				if (!bVisible)
				{
					RemoveTab(tpInterventions);
				}
			}
			// end interventions

			//DISPOSITION
			if (EnvironmentInfo.CurrentFacility.LockDisposalConfig && !(EnvironmentInfo.CurrentOrganization is Pharmacy))
			{
                // A locked disposal configuration hides the methods tab for every organization
                // except a Pharmacy.
                RemoveTab(tpDispoMethods);
			}

            //SUPPLIERS
            if (!EnvironmentInfo.FeatureList.Inventory)
            {
                RemoveTab(tpSuppliers);
            }
            //end suppliers

            //NOTES
            if (!EnvironmentInfo.CurrentFacility.ChartingNotesEnabled)
			{
				RemoveTab(tpNotes);
			}
		}

		private void ApplyFeatureList()
		{
			featureGUI1.AddControl(tpADLCats, FeatureItemEnum.ADL);
        }

        private void RemoveTab(RadPageViewPage page)
		{
			// The guard lets a page be removed more than once without error.
			if (tabSettings.Pages.Contains(page))
			{
				tabSettings.Pages.Remove(page);
			}
		}
	}
}
