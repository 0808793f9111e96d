/*
 * Shows the non-discontinued treatments in a checkable list, grouped into meds, ADLs and
 * behaviors, and keeps the GUIDs of the checked ones in the list that SelectedTreatments returns.
 * InitData stores the treatments and the current treatment, empties the selection and rebuilds the
 * list. It must run before the buttons or SellectAll are used, since DisplayOrders reads
 * _treatments. Every check change, whether from the user or from the Select/Clear buttons, passes
 * through lvwOrders_ItemChecked, which adds or removes GUIDs. The current treatment is shown
 * checked and greyed, is never put into the selection and cannot be unchecked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.BaseControls;

namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
	public partial class OrdersListWithSelectionControl : Base
	{
		public OrdersListWithSelectionControl()
		{
			InitializeComponent();
		}

        #region private members

        /// <summary>
        /// Set while DisplayOrders fills the list, so lvwOrders_ItemChecked ignores the Checked =
        /// true on the current item and leaves the selection untouched.
        /// </summary>
        private bool _loading = false;
        private TreatmentList _treatments = null;
        private Guid _currentTreat;
        /// <summary>
        /// Holds no duplicates and never the current treatment's GUID; the property returns this
        /// same list, so callers see later changes.
        /// </summary>
        private List<Guid> _selectedTreatments = new List<Guid>();
        private bool _sellectAll = false;

        #endregion

        #region private methods
        private void DisplayOrders()
        {
            try
            {
                // The finally block clears the flag even if building the list throws; otherwise no
                // later check would be recorded.
                _loading = true;

                this.lvwOrders.BeginUpdate();

                this.lvwOrders.Items.Clear();
                this.lvwOrders.Groups.Clear();

                ListViewGroup grpMeds = new ListViewGroup("Meds, Treatments, Vitals");
                ListViewGroup grpADLs = new ListViewGroup("ADLs");
                ListViewGroup grpBehavs = new ListViewGroup("Behaviors");

                this.lvwOrders.Groups.Add(grpMeds);
                this.lvwOrders.Groups.Add(grpADLs);
                this.lvwOrders.Groups.Add(grpBehavs);

                // displaying only non-discontinued
                foreach (TreatmentInfo treatInfo in _treatments.Where(x => !x.IsDiscontinued).OrderBy(x => x.Description))
                {
                    // var drug items will go to this group
                    var grpItem = grpMeds;

                    // Behavior is tested before ADL, so a treatment matching both goes to
                    // Behaviors; one matching neither stays in the meds group.
                    if (TreatmentInfoHelper.IsBehavior(treatInfo))
                        grpItem = grpBehavs;
                    else if (TreatmentInfoHelper.IsADL(treatInfo))
                        grpItem = grpADLs;

                    ListViewItem item = this.CreateItem(treatInfo, grpItem);

                    if (treatInfo.GUID == _currentTreat)
                    {
                        item.ForeColor = SystemColors.GrayText;
                        item.UseItemStyleForSubItems = true;
                        item.Checked = true;
                    }
                    this.lvwOrders.Items.Add(item);                    
                }               
            }
            finally
            {
                _loading = false;

                this.lvwOrders.EndUpdate();
            }
        }

        private ListViewItem CreateItem(TreatmentInfo info, ListViewGroup grp)
        {
            ListViewItem newItem = new ListViewItem(info.Description, grp);

            // Sub-items follow the column order: the PRN marker under Details, then the start
            // date, the end date and the RX code.
            newItem.SubItems.Add((info.IsPRN ? "PRN" : ""));
            newItem.SubItems.Add(info.StartDateActual.ToString(DateFormat.ShortDateFormat));
            newItem.SubItems.Add(info.EndDateActual.ToString(DateFormat.ShortDateFormat));
            newItem.SubItems.Add(info.PharmacyRXCode);
            
            // Tag carries the TreatmentInfo back to lvwOrders_ItemChecked, which casts it to read
            // the GUID.
            newItem.Tag = info;
            return newItem;
        }

        private void SetSelectionForAllItems(bool isSelected)
        {
            // Each Checked change raises ItemChecked, which does the real selection update; Clear
            // ALL leaves the current item checked because the handler re-checks it.
            foreach (ListViewItem item in this.lvwOrders.Items)
            {
                if (item != null)
                    item.Checked = isSelected;
            }
            this._sellectAll = isSelected;
        }

        #endregion

        #region public mehtods

        public void InitData(TreatmentList treats, Guid currentTreat)
        {
            this._treatments = treats;
            this._currentTreat = currentTreat;
            // Emptied before the rebuild, because DisplayOrders checks the current item while
            // _loading is set, so nothing is added then.
            this._selectedTreatments.Clear();
            this.DisplayOrders();
        }

        public void SellectAll(bool value)
        {
            SetSelectionForAllItems(value);
        }
        #endregion

        #region public properties

        public List<Guid> SelectedTreatments
        {
            get
            {
                return this._selectedTreatments;
            }
        }


        #endregion

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            SetSelectionForAllItems(true);
        }

        private void btnClearAll_Click(object sender, EventArgs e)
        {
            SetSelectionForAllItems(false);
        }

        private void lvwOrders_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (!_loading)
            {
                TreatmentInfo info = (TreatmentInfo)e.Item.Tag;

                // A checked item is added only once and never when it is the current treatment.
                // Unchecking removes its GUID, but unchecking the current item sets it checked
                // again; that raises this handler once more, and it adds nothing.
                if ((e.Item.Checked) && (!_selectedTreatments.Contains(info.GUID)) && (this._currentTreat != info.GUID))
                    this._selectedTreatments.Add(info.GUID);
                else if (!e.Item.Checked)
                {
                    // this logic is used to keep selcted the current order and restrict removing it from the iteration
                    if (this._currentTreat != info.GUID)
                        this._selectedTreatments.Remove(info.GUID);
                    else
                        e.Item.Checked = true;

                }
            }
        }
	}
}
