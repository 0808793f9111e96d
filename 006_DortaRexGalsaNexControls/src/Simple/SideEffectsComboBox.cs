/*
 * A drop-down of the current facility's side effects from the data cache, headed by a "-- SELECT
 * --" placeholder at index 0. The typed SelectedItem, SelectedText and SelectedGUID properties
 * hide the base ones and treat the placeholder as no selection, and the SelectedGUID setter finds
 * an item by its Guid.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.ReadOnly.Facility;

using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Controls.BaseControls;

namespace DortaRex.GalsaNex.Controls.Simple {
    public class SideEffectsComboBox : ComboBox {
        private System.ComponentModel.IContainer components;

        public SideEffectsComboBox() {
            InitializeComponent();
            this.ValueMember = "GUID";
            this.DisplayMember = "Description";
            // Loads only outside design mode and only if Visible is already true here; otherwise
            // the list stays empty until Reset is called.
            if (!BaseControls.Base.InDesignMode(this) && this.Visible) {
                this.Reset();
            }
        }

        public void Reset() {
            SideEffectList items = getSideEffects();
            this.Items.Clear();

            // A null list leaves the box empty, without even the placeholder; otherwise the
            // placeholder is selected.
            if (items != null) {
                this.Items.Add("-- SELECT --");
                foreach (SideEffectInfo item in items) {
                    this.Items.Add(item);
                }
                this.SelectedIndex = 0;
            }
        }

        private static SideEffectList getSideEffects() {
            return DataCache.GetSideEffectList(EnvironmentInfo.CurrentFacility);
        }

        #region Properties

        /// <summary>
        /// Hides ComboBox.SelectedItem with a typed read-only version; the placeholder string gives
        /// null.
        /// </summary>
        public SideEffectInfo SelectedItem {
            get {
                if (base.SelectedItem is SideEffectInfo) {
                    return (SideEffectInfo)base.SelectedItem;
                }
                return null;
            }
        }

        public string SelectedText {
            get {
                if (base.SelectedItem is SideEffectInfo) {
                    return SelectedItem.Description;
                }
                return string.Empty;
            }
        }

        public Guid SelectedGUID {
            get {
                // Guid.Empty stands for the placeholder or for no selection.
                if (SelectedItem == null)
                    return Guid.Empty;
                else
                    return SelectedItem.Guid;
            }
            set {
                // Select the side effect in the ddl that matches the supplied guid
                int index = 0;
                // Every item is checked and the last match wins; an unknown Guid selects index 0,
                // the placeholder, and an empty box is left alone because index 0 would be out of
                // range.
                for (int i = 0; i < this.Items.Count; i++) {
                    if (this.Items[i] is SideEffectInfo && (this.Items[i] as SideEffectInfo).Guid == value)
                        index = i;
                }
                if (this.Items.Count > 0) {
                    this.SelectedIndex = index;
                }
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

    }
}
