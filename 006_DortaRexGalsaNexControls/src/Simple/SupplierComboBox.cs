/*
 * A read-only drop-down of the current facility's medication suppliers, loaded once, the first
 * time the control's Enabled changes or SelectedGUID is set. Reset puts a "-- SELECT --"
 * placeholder at index 0 and preselects the first pharmacy if there is one. Each index change
 * raises PropertyChanged for SelectedGUID and then SelectedGUIDChanged, so a binding on
 * SelectedGUID sees the user's picks; SelectedGUID reads and writes the selection by supplier
 * Guid.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Controls.Util;

namespace DortaRex.GalsaNex.Controls.Simple {
    public class SupplierComboBox : System.Windows.Forms.ComboBox, INotifyPropertyChanged {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Makes Init load the list only once per control.
        /// </summary>
        bool _initialized;
        bool _valueChanging;
        private System.ComponentModel.IContainer components;

        public SupplierComboBox()
            : base() {
            InitializeComponent();
            this.ValueMember = "MedicationSupplierGUID";
            this.DisplayMember = "MedicationSupplier";
        }

        protected void OnPropertyChanged(PropertyChangedEventArgs args) {
            if (PropertyChanged != null) {
                PropertyChanged(this, args);
            }
        }

        /// <summary>Raised with PropertyChanged: Mono's binding takes a control's change from its SelectedGUIDChanged only.</summary>
        public event EventHandler SelectedGUIDChanged;

        protected override void OnSelectedIndexChanged(EventArgs e) {
            // The base runs first, so SelectedItem already reflects the new index when listeners
            // read SelectedGUID.
            base.OnSelectedIndexChanged(e);
            OnPropertyChanged(new PropertyChangedEventArgs("SelectedGUID"));
            SelectedGUIDChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Init() {
            // Called from OnEnabledChanged and from the SelectedGUID setter, whichever comes
            // first, so a GUID set before the list is loaded still finds its item.
            if (!this._initialized) {
                Reset();
                _initialized = true;
            }
        }
        private void Reset() {
            MedicationSuppliers items = GetSuppliers();
            this.Items.Clear();
            // The placeholder is added even when the supplier list is null, so index 0 exists
            // after every Reset.
            this.Items.Add("-- SELECT --");
            if (items != null) {
                foreach (MedicationSupplier item in items) {
                    this.Items.Add(item);
                }
            }
            this.SelectedIndex = this.CalculateDefaultIndex();
        }
        protected override void OnEnabledChanged(EventArgs e) {
            base.OnEnabledChanged(e);
            this.Init();
        }

        private static MedicationSuppliers GetSuppliers() {
            // With no current facility nothing is looked up, and Reset then shows only the
            // placeholder.
            if (EnvironmentInfo.CurrentFacility != null) {
                return DataCache.GetSuppliers(EnvironmentInfo.CurrentFacility);
            }
            else {
                return null;
            }
        }

        public void SelectInventoryItem() {
            // Selects whichever supplier carries this fixed GUID, or the placeholder if none does.
            this.SelectedGUID = new Guid("AAAAAAAA-AAAA-AAAA-AAAA-AAAAAAAAAAA1");
        }

        #region Properties

        public MedicationSupplier SelectedItem {
            get {
                if (base.SelectedItem is MedicationSupplier) {
                    return (MedicationSupplier)base.SelectedItem;
                }
                return null;
            }
        }

        public string SelectedText {
            get {
                if (base.SelectedItem is MedicationSupplier) {
                    return SelectedItem.MedicationSupplier;
                }
                return string.Empty;
            }
        }
        public bool IsSelectedPharmacy {
            get {
                // False when nothing or only the placeholder is selected.
                return SelectedItem != null ? SelectedItem.IsPharmacy : false;
            }
        }

        [Bindable(true)]
        public Guid? SelectedGUID {
            get {
                // Returns null, not Guid.Empty, when the placeholder is selected.
                if (SelectedItem == null)
                    return null;
                else
                    return SelectedItem.MedicationSupplierGUID;
            }
            set {
                Init();
                // Select the supplier in the ddl that matches the supplied guid
                int index = 0;
                // null, Guid.Empty and unknown GUIDs all select the placeholder at index 0; with
                // duplicate GUIDs the last match wins.
                if ((value != null) && (value != Guid.Empty)) {
                    for (int i = 0; i < this.Items.Count; i++) {
                        if (this.Items[i] is MedicationSupplier && ((MedicationSupplier)this.Items[i]).MedicationSupplierGUID == value)
                            index = i;
                    }
                }
                this.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Returns the index of the first supplier flagged as a pharmacy, else 0. Example: items
        /// [placeholder, A, B (pharmacy), C (pharmacy)] give 2.
        /// </summary>
        private int CalculateDefaultIndex() {
            MedicationSupplier pharmacy = null;
            foreach (object item in Items) {
                MedicationSupplier item2 = item as MedicationSupplier;
                if (item2 != null) {
                    if (item2.IsPharmacy) {
                        pharmacy = item2;
                        break;
                    }
                }
            }
            if (pharmacy != null) {
                return Items.IndexOf(pharmacy);
            }

            return 0;
        }
        #endregion

        #region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // SupplierComboBox
            // 
            this.Name = "SupplierComboBox";
            this.Size = new System.Drawing.Size(359, 150);
            this.ResumeLayout(false);
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        #endregion
    }
}
