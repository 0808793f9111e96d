/*
 * A drop-down of the current facility's medication suppliers that can be selected by GUID. Init
 * fills the list once, on the first Enabled change or the first SelectedGUID assignment. Row 0 is
 * a plain "-- SELECT --" string, and each supplier row carries its MedicationSupplier as its
 * value. SelectedItem, SelectedText, IsSelectedPharmacy and SelectedGUID all read the supplier
 * from the current row, so the placeholder reads as null, empty or false.
 */
using System;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public class SupplierComboBoxEx : RadDropDownList
    {
        private bool _initialized;

        private System.ComponentModel.IContainer components;

        public SupplierComboBoxEx()
        {
            InitializeComponent();
            ValueMember = "MedicationSupplierGUID";
            DisplayMember = nameof(MedicationSupplier.MedicationSupplier);

            DropDownStyle = RadDropDownStyle.DropDownList;
            UseCompatibleTextRendering = false;
        }

        /// <summary>
        /// _initialized stops later calls from reloading the list, which would reset the current
        /// selection.
        /// </summary>
        private void Init()
        {
            if (_initialized == false)
            {
                Reset();
                _initialized = true;
            }
        }

        private void Reset()
        {
            // With no current facility, GetSuppliers returns null and the list holds only the
            // placeholder.
            var suppliers = GetSuppliers();
            Items.Clear();
            Items.Add("-- SELECT --");

            if (suppliers != null)
            {
                foreach (var supplier in suppliers)
                {
                    Items.Add(new RadListDataItem(supplier.MedicationSupplier, supplier));
                }
            }

            SelectedIndex = CalculateDefaultIndex();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Init();
        }

        private static MedicationSuppliers GetSuppliers()
        {
            return EnvironmentInfo.CurrentFacility == null ? null : Util.DataCache.GetSuppliers(EnvironmentInfo.CurrentFacility);
        }

        public void SelectInventoryItem()
        {
            // Selects the supplier whose GUID equals this fixed value, or the placeholder if no
            // row has it.
            SelectedGUID = new Guid("AAAAAAAA-AAAA-AAAA-AAAA-AAAAAAAAAAA1");
        }

        /// <summary>
        /// Gets the selected MedicationSupplier.
        /// </summary>
        public MedicationSupplier SelectedItem
        {
            // Hides the base SelectedItem. The placeholder's value is a string, so the cast yields
            // null for it.
            get { return base.SelectedItem?.Value as MedicationSupplier; }
        }

        /// <summary>
        /// Gets the text value of the SelectedItem.Text property
        /// </summary>
        public string SelectedText
        {
            get
            {
                var item = SelectedItem;
                return item == null
                           ? string.Empty
                           : item.MedicationSupplier;
            }
        }

        /// <summary>
        /// True if SelectedItem is the pharmacy value
        /// </summary>
        public bool IsSelectedPharmacy
        {
            get { return SelectedItem != null && SelectedItem.IsPharmacy; }
        }

        [System.ComponentModel.Bindable(true)]
        public Guid? SelectedGUID
        {
            get
            {
                return SelectedItem == null
                           ? default(Guid?)
                           : SelectedItem.MedicationSupplierGUID;
            }
            set
            {
                // Init runs first, so a value bound before the control is enabled still finds its
                // supplier.
                Init();
                var itemIndex = 0;
                // Null, Guid.Empty and a GUID that matches no supplier all fall back to index 0,
                // the placeholder. Otherwise the first row with that GUID is selected.
                if (value != null && value != Guid.Empty)
                {
                    for (var i = 0; i < Items.Count; i++)
                    {
                        var medicationSupplier = Items[i].Value as MedicationSupplier;
                        if (medicationSupplier == null
                            && value == null
                            || (medicationSupplier != null
                                && medicationSupplier.MedicationSupplierGUID == value))
                        {
                            itemIndex = i;
                            break;
                        }
                    }
                }

                SelectedIndex = itemIndex;
            }
        }

        /// <summary>
        /// Picks the first pharmacy supplier in list order, or else the placeholder. With rows
        /// placeholder, A and pharmacy B, the result is 2.
        /// </summary>
        private int CalculateDefaultIndex()
        {
            RadListDataItem pharmacyItem = null;
            foreach (RadListDataItem item in Items)
            {
                var supplier = item.Value as MedicationSupplier;
                if (supplier != null && supplier.IsPharmacy)
                {
                    pharmacyItem = item;
                    break;
                }
            }

            if (pharmacyItem != null)
            {
                return Items.IndexOf(pharmacyItem);
            }

            return 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // SupplierComboBoxEx
            // 
            Name = "SupplierComboBoxEx";
            Size = new System.Drawing.Size(359, 150);
            ResumeLayout(false);
        }
    }
}
