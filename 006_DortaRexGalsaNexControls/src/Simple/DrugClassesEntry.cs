/*
 * Edits a set of drug categories stored as a bit mask on a DrugClass, where bit i set means the
 * category whose key is the decimal string of i. Assigning DrugClassesInfo shows the mask in Text
 * as a comma-joined list of category titles and copies that text to the object's Description. The
 * popup lists the cached, de-duplicated categories with the current bits checked. Confirming it
 * rebuilds the mask from the checked keys, redraws the text and raises DrugClassesInfoChanged.
 */
using System;
using System.Linq;
using static DortaRex.GalsaNex.Objects.Business.MedicationTreatment;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public class DrugClassesEntry: Base.MultiSelectEntry
    {
        public DrugClassesEntry()
        {
            this.InitializeComponent();
        }

        #region Fields

        /// <summary>
        /// Built on the first read of DrugCategories and reused by every popup and redraw after
        /// that.
        /// </summary>
        private DrugCategoryInfo[] _drugCategoryInfo;

        private DrugClass _drugClass;

        private System.ComponentModel.IContainer components;

        #endregion

        #region Events

        /// <summary>
        /// Raised only after a confirmed popup rewrites the mask; assigning DrugClassesInfo does
        /// not raise it.
        /// </summary>
        public event System.EventHandler DrugClassesInfoChanged;

        #endregion

        #region public Properties

        [System.ComponentModel.Bindable(true)]
        public DrugClass DrugClassesInfo
        {
            get
            {
                return this._drugClass;
            }
            set
            {
                this._drugClass = value;
                // A null value is replaced by an empty DrugClass, so DisplayValues always has an
                // object to write Description to.
                if (this._drugClass == null)
                    this._drugClass = new DrugClass();
                this.DisplayValues(this._drugClass.BitMask);
                // Runs after DisplayValues has set Description, so the rendered text becomes the
                // baseline in OldDescription.
                this._drugClass.OldDescription = this._drugClass.Description;
            }
        }

        #endregion

        #region private Properties

        private DrugCategoryInfo[] DrugCategories
        {
            get
            {
                if (this._drugCategoryInfo == null)
                {
                    // Categories sharing a CategoryName collapse to the first one the cache
                    // returns, and the rest are ordered by SortOrder.
                    var drugCategories = DataCache
                        .GetDrugCategories()
                        .GroupBy(g => g.CategoryName)
                        .Select(c => c.First())
                        .OrderBy(s => s.SortOrder).ToList();
                    this._drugCategoryInfo = drugCategories.ToArray();
                }
                return this._drugCategoryInfo;
            }
        }

        #endregion

        #region Private/Protected Methods

        private void RaiseChangeEvent()
        {
            if (this.DrugClassesInfoChanged != null)
            {
                this.DrugClassesInfoChanged(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// Checks the picker from the given mask, not the held one; the held mask changes only if
        /// the user confirms.
        /// </summary>
        public void ShowPopup(long? selValues)
        {
            var popup = new MultiSelectPopup();
            {
                popup.ParentControl = this;
                popup.Title = "Select Drug Categories";
            }
            var drugCategories = this.DrugCategories;
            popup.AllItems = drugCategories;
            popup.SelectedKeys = this.GetClasses(selValues);
            popup.Width = 400;
            popup.ItemsSelected += popup_ItemsSelected;
            popup.Show();
        }

        public string[] SelectedClasses
        {
            get
            {
                // Before DrugClassesInfo is assigned, no classes are selected.
                return this.GetClasses(this._drugClass != null ? this._drugClass.BitMask : (long?)null);
            }
        }

        /// <summary>
        /// Turns a mask into decimal key strings for bits 0 to 35, ignoring higher bits. For
        /// example, mask 5 has bits 0 and 2 set and gives {"0","2"}. A null mask gives an empty
        /// array.
        /// </summary>
        private string[] GetClasses(long? bitMask)
        {
            var drugClasses = new System.Collections.Generic.List<string>();
            if (bitMask.HasValue)
            {
                for (var i = 0; i <= 35; i++)
                {
                    if ((bitMask.Value & (long)System.Math.Pow(2, i)) != 0)
                    {
                        drugClasses.Add(i.ToString());
                    }
                }
            }
            return drugClasses.ToArray();
        }

        protected override void OnPopup()
        {
            this.ShowPopup();
        }

        private void DisplayValues(long? bitMask)
        {
            if (bitMask.HasValue)
            {
                var selValues = new System.Collections.Generic.List<string>();
                var drugCategories = this.DrugCategories;
                foreach (var val in drugCategories)
                {
                    if ((bitMask.Value & (long)System.Math.Pow(2, val.Id)) != 0)
                    {
                        selValues.Add(val.FullTitle);
                    }
                }
                // A mask with no bit matching a category Id, including 0, shows "(none)". A null
                // mask shows empty text.
                this.Text = selValues.Count > 0 ? string.Join(",", selValues.ToArray()) : "(none)";
            }
            else
            {
                this.Text = "";
            }
            // set the dto property as well
            this._drugClass.Description = this.Text;
        }

        public void ShowPopup()
        {
            var popup = new MultiSelectPopup();
            {
                popup.ParentControl = this;
                popup.Title = "Select Drug Categories";
            }
            var drugCategories = this.DrugCategories;
            popup.AllItems = drugCategories;
            popup.SelectedKeys = this.SelectedClasses;
            popup.Width = 400;
            popup.ItemsSelected += popup_ItemsSelected;
            popup.Show();
        }

        /// <summary>
        /// Runs when the popup closes with OK. cancel stays false, so the popup closes.
        /// </summary>
        void popup_ItemsSelected(MultiSelectPopup sender, ref bool cancel)
        {
            // Before DrugClassesInfo is assigned, the choice is kept on an empty DrugClass.
            if (this._drugClass == null)
                this._drugClass = new DrugClass();
            // With nothing checked the mask becomes 0, and DisplayValues below then sets
            // Description to "(none)".
            if (sender.SelectedKeys.Length == 0)
            {
                this._drugClass.BitMask = 0;
                this._drugClass.Description = "";
            }
            else
            {
                long bm = 0;
                foreach (var key in sender.SelectedKeys)
                {
                    // Each key is a bit position, so keys "0" and "3" give 1 | 8 = 9. A
                    // non-numeric key makes int.Parse throw.
                    bm |= (long)System.Math.Pow(2, int.Parse(key));
                }
                this._drugClass.BitMask = bm;
            }
            this.DisplayValues(this._drugClass.BitMask);
            this.RaiseChangeEvent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
