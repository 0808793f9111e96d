/*
 * A drug-name lookup box that loads names from the current facility's drug database. A link in the
 * dropdown switches between common-only and full lists. When formulary mode is on and a pharmacy
 * is set, names of drugs on that pharmacy's formulary get a " ***" suffix. GetLookupList refreshes
 * the formulary ids each time the list is built, and AddMatchedItemForExpandList reads them while
 * filtering by prefix.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;


namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
    public class DrugLookupBox : Simple.TextLookupBox<DrugId, GetDrugInfoCommand.DrugInfo>
    {
        private   bool              _useFormulary;
        private   IContainer        components;
        private   Label             lblShowAll;
        /// <summary>
        /// Starts empty so the Contains check works before any lookup has run.
        /// </summary>
        private   DrugId[]          _formularyDrugIds = new DrugId[0];

        public DrugLookupBox()
        {
            InitializeComponent();

            //  add show all link
            lblShowAll.BringToFront();
        }

        protected override Dictionary<DrugId, string> GetLookupList()
        {
            // The full name list is returned in every branch; the formulary only adds marks and
            // never filters names out.
            Dictionary<DrugId, string>  lookupList = GetDrugInfoCommand.GetDrugNamesCommon(_commonOnly, null, EnvironmentInfo.CurrentFacility.DrugDatabase);

            if (!_useFormulary)  return lookupList;

            if (!PharmacyGuid.HasValue)
            {
                // Cleared so marks from an earlier pharmacy don't linger.
                _formularyDrugIds = new DrugId[0];
                return lookupList;
            }

            PharmacyFormularyList   formularyList = DataCache.GetPharmacyFormularyList(PharmacyGuid.Value);
            // Converted through the string form of DispensableDrugID so the ids compare equal to
            // the lookup keys.
            _formularyDrugIds = formularyList.Select(x =>  new DrugId(x.DispensableDrugID.ToString())).ToArray();

            return lookupList;
        }

        protected override GetDrugInfoCommand.DrugInfo  GetItemInfo(DrugId value)
        {
            try
            {
                return GetDrugInfoCommand.GetDrugInfoCommon(value, EnvironmentInfo.CurrentFacility.DrugDatabase);
            }
            catch (Exception ex)
            {
                // On failure the error is shown and an empty DrugInfo is returned instead of
                // rethrowing.
                ExceptionDialog.DisplayException(ex, ParentForm);
            }

            return new GetDrugInfoCommand.DrugInfo();
        }

        protected override void AddMatchedItemForExpandList(String currentStr, KeyValuePair<DrugId, String> item)
        {
            var     displayString = item.Value;  

            // Case-insensitive prefix match, so "asp" matches "Aspirin".
            if (displayString.StartsWith(currentStr, StringComparison.InvariantCultureIgnoreCase))
            {
                if (_useFormulary  &&  _formularyDrugIds.Length > 0  &&  _formularyDrugIds.Contains(item.Key))
                {
                    lstItems.Items.Add(displayString + " ***");
                }
                else
                {
                    lstItems.Items.Add(displayString);
                }
            }
        }

        protected override void ToggleDropdown(bool show)
        {
            SetShowAllCaption();

            base.ToggleDropdown(show);
        }

        public bool UseFormulary
        {
            get { return _useFormulary; }
            set
            {
                // Clearing _lookupList makes the next lookup call GetLookupList again, which
                // rebuilds the formulary ids and marks.
                _useFormulary = value;

                //  to get a new lookup with appropriate highlighted items
                _lookupList = null;
            }
        }

        private void SetShowAllCaption()
        {
            if (lblShowAll == null)  return;

            lblShowAll.Text = _commonOnly ? "Show All" : "Show Common";
            // Keeps the link 4 pixels from the right edge: a width of 325 and a label width of 80
            // give Left 241, the same as the designer location.
            lblShowAll.Left = Width - lblShowAll.Width - 4;
        }

        private void lblShowAll_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor  = Cursors.WaitCursor;

                // The caption then names the mode that the next click will switch to.
                _commonOnly = !_commonOnly;
                SetShowAllCaption();

                LookupItems();

                // Redraws the list only when there is typed text to match.
                if (txtEntryForDrop.Text.Length > 0)
                {
                    DisplayList(txtEntryForDrop.Text);
                }
            }
            finally
            {
                Cursor  = Cursors.Default;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing  &&  components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            lblShowAll = new Label();
            SuspendLayout();

            pnlDropDown.Controls.Add(lblShowAll);

            lblShowAll.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblShowAll.BackColor = Color.White;
            lblShowAll.Cursor = Cursors.Hand;
            lblShowAll.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            lblShowAll.ForeColor = Color.Blue;
            lblShowAll.Location = new Point(241, 3);
            lblShowAll.Name = "lblShowAll";
            lblShowAll.Size = new Size(80, 14);
            lblShowAll.TabIndex = 6;
            lblShowAll.Text = "Show All";
            lblShowAll.TextAlign = ContentAlignment.TopRight;
            lblShowAll.Click += new EventHandler(lblShowAll_Click);

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "DrugLookupBox";
            Size = new Size(325, 225);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
