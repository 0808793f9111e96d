/*
 * Lists body locations in a drop-down-only combo box, below a "- SELECT -" placeholder. Reset
 * loads them either from the current facility's cached locations or by parsing a site-rotation
 * pattern, and flags the location whose Code equals LastSelectedCode, so that code must be set
 * before Reset for the flag to land. SelectedItem and SelectedCode read and set the selection by
 * BodyLocation.Code, and treat the placeholder and any "Not Specified" string entry as no
 * location. Each time the list opens, its width is capped so it stays inside the screen's working
 * area.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Assessments;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public class BodyLocationComboBox : System.Windows.Forms.ComboBox
    {
        private System.ComponentModel.IContainer components;

        public BodyLocationComboBox()
        {
            InitializeComponent();
            DropDownWidth = 200;
            // Loading is skipped when Base.InDesignMode reports design mode, so the designer shows
            // an empty list.
            if (!BaseControls.Base.InDesignMode(this))Reset();
        }

        /// <summary>
        /// Backing value for LastSelectedCode; Reset reads it to set each location's LastSelected
        /// flag.
        /// </summary>
        private string _lastSelected;

        /// <summary>
        /// The Last Selected BodyLocation Code
        /// </summary>
        public string LastSelectedCode
        {
            get { return _lastSelected; }
            set { _lastSelected = value; }
        }

        private  readonly string NotSpecified = "Not Specified";

        public void Reset()
        {
            Reset(null);
        }

        /// <summary>
        /// Resets the BodyLocation collection according to the current Medication Details body Location Pattern.
        /// </summary>
        /// <param name="siteRotationPattern"></param>
        public void Reset(string siteRotationPattern)
        {

           // A null or empty pattern falls back to the facility list; any other text is parsed
           // into locations instead.
           IEnumerable<BodyLocation> allBodyLocations = string.IsNullOrEmpty(siteRotationPattern) ? DataCache.GetBodyLocations(EnvironmentInfo.CurrentFacility) : BodyLocationHelper.ParseSitesLocation(siteRotationPattern);

           IEnumerable<BodyLocation> bodylocations = allBodyLocations;
            Items.Clear();
            // If the source yields null, the list stays empty: no placeholder is added and
            // SelectedIndex is not set.
            if (bodylocations != null)
            {
                // add default item
                Items.Add("- SELECT -");
                foreach (var location in bodylocations)
                {
                    // The flag is rewritten on every location, so a location flagged by an earlier
                    // Reset is cleared unless it still matches.
                    location.LastSelected = (location.Code == _lastSelected);
                    Items.Add(location);
                }
                // The placeholder is selected after each load, so SelectedCode returns null until
                // the caller picks or assigns a code.
                SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Add the UnSpecidied Item to the last of the Collection
        /// </summary>
        public void AddUnspecidiedItem()
        {
            // bug fix 35117 - check for duplicate
            int endIndex = this.Items.Count - 1;
            // Only the last item is compared, so repeated calls add a single "Not Specified" entry
            // as long as nothing is added after it; Reset removes it.
            if (this.Items[endIndex].ToString() != NotSpecified)
                this.Items.Add(NotSpecified);
        }

        protected override void OnDropDown(EventArgs e)
        {
            ResizeDropDown();
            base.OnDropDown(e);
        }

        void ResizeDropDown()
        {
            const int desiredWidth = 200;
            const int screenMargin = 6;

            // Without a parent the width keeps its earlier value, 200 from the constructor.
            if (Parent != null)
            {
                // Location is relative to the parent, so it is converted to screen coordinates
                // before it is compared with the working area.
                var locationOnForm = Parent.PointToScreen(Location);
                var screen = Screen.FromControl(this);

                // Example: working area right edge 1920 and control at X 1800 give 1920 - 1800 - 6
                // = 114, so the width is 114; at X 1850 the result is 64, which is raised to the
                // 100 floor.
                var maxWidth = Math.Max(100,
                                        screen.WorkingArea.Right - locationOnForm.X - screenMargin);

                DropDownWidth = Math.Min(maxWidth, desiredWidth);
            }
        }

        /// <summary>
        /// Hides the base SelectedItem and returns null when the placeholder or the "Not Specified"
        /// string is selected.
        /// </summary>
        public BodyLocation SelectedItem
        {
            get
            {
                if (base.SelectedItem is BodyLocation)
                    return (BodyLocation)base.SelectedItem;
                return null;
            }
        }
        /// <summary>
        /// The Selected item BodyLocation.Code
        /// </summary>
        public string SelectedCode
        {
            get 
            {
                if (SelectedItem == null)
                    return null;
                return SelectedItem.Code;
            }
            set
            {
                // A code with no match leaves index 0, the placeholder. The loop does not stop
                // early, so with duplicate codes the last match wins.
                int selectedItem = 0;
                for (int i = 0; i < Items.Count; i++)
                {
                    if (Items[i] is BodyLocation && (Items[i] as BodyLocation).Code == value)
                        selectedItem = i;
                }
                
                // On an empty list, setting index 0 would be out of range, so the selection is
                // left alone.
                if (Items.Count > 0)
                    SelectedIndex = selectedItem;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BodyLocationComboBox
            //
            this.Name = "BodyLocationComboBox";
            Size = new System.Drawing.Size(359, 150);
            this.ResumeLayout(false);
            DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        }
        #endregion
    }
}
