/*
 * Shows a modal med pass confirmation naming the user and resident, and in UK operating mode lists
 * the remaining inventory of inventory-tracked medications whose exception affects inventory.
 * ShowMessageBox fills and shows the dialog. BindData filters the results and splits them by
 * IsControlled across two tables. BindDataToTableLayout appends one fixed-height row per item
 * under each table's header and grows the form to match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.AdminResults;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public partial class MedPassConfirmationDialog : SkinnedFormBase
    {
        /// <summary>
        /// Pixel height of each appended data row, also used to grow the form so the rows fit; for
        /// example, 3 items add 60 pixels.
        /// </summary>
        private const int RowHeight = 20;

        public MedPassConfirmationDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns OK or Cancel as set on the two buttons; the using block disposes the dialog
        /// after ShowDialog returns.
        /// </summary>
        public static DialogResult ShowMessageBox(string user, string patientName, IEnumerable<TreatmentAdminResult> results, Form parentForm)
        {
            using (var uc = new MedPassConfirmationDialog())
            {
                uc.picIcon.Image = MessageBoxOK.GetMessageIconAndPlaySound(MessageBoxIcon.Asterisk);
                uc.Caption = "Confirm $(Med Pass)";
                uc.lblCaregiver.Text = user;
                uc.label1.Text = patientName;

                // Rows are bound only in UK operating mode; otherwise the controlled-item table is
                // hidden and no rows are added.
                if (EnvironmentInfo.FeatureList.UKOperatingMode)
                {
                    uc.BindData(results);
                }
                else
                { 
                    uc.mainTableLayout.Visible = false;
                }
                uc.LocalizeForm(uc.TitleBar);
                return uc.ShowDialog(parentForm);
            }
        }

        private void BindData(IEnumerable<TreatmentAdminResult> results)
        {
            //Find exception affected items
            var itemsToPrompt = results.Where(x => x.IsExceptionAffectsInventory && x.Type == AdminResultTypes.Medication && x.TrackInventory).ToList();
            // IsControlled picks the table: controlled items go to mainTableLayout, the rest to
            // secondaryTableLayout.
            var controlledItemsToPrompt = itemsToPrompt.Where(r => r.IsControlled).ToList();
            var unControlledItemsToPrompt = itemsToPrompt.Where(r => !r.IsControlled).ToList();
            try
            {
                // Layout is resumed in finally, so it is restored even if binding throws.
                SuspendLayout();
                BindControlledDrug(controlledItemsToPrompt);
                BindUnControlledDrug(unControlledItemsToPrompt);
            }
            finally
            {
                ResumeLayout();
                PerformLayout();
            }
        }

        private void BindControlledDrug(IList<TreatmentAdminResult> itemsToPrompt)
        {
            BindDataToTableLayout(mainTableLayout, itemsToPrompt);
        }

        private void BindUnControlledDrug(IList<TreatmentAdminResult> itemsToPrompt)
        {
            BindDataToTableLayout(secondaryTableLayout, itemsToPrompt);
        }

        private void BindDataToTableLayout(TableLayoutPanel tableLayoutPanel, IList<TreatmentAdminResult> itemsToPrompt)
        {
            // An empty list hides the whole table, header and separator included.
            if (!itemsToPrompt.Any())
            {
                tableLayoutPanel.Visible = false;
                return;
            }
            tableLayoutPanel.Visible = true;
            tableLayoutPanel.SuspendLayout();
            // Each table starts with two rows, header and separator, so data rows begin at row
            // previousRowCount.
            var previousRowCount = tableLayoutPanel.RowCount;
            tableLayoutPanel.RowCount = tableLayoutPanel.RowCount + itemsToPrompt.Count;
            for (int index = 0; index < itemsToPrompt.Count; index++)
            {
                tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, RowHeight));
                
                tableLayoutPanel.Controls.Add(CreateDataLabel(itemsToPrompt[index].Title), 0, index + previousRowCount);
                var units = string.IsNullOrWhiteSpace(itemsToPrompt[index].GiveUnits) ? "" : $" {itemsToPrompt[index].GiveUnits}";
                // The 0.0## format gives one to three decimals: 3 becomes 3.0 and 1.23456 becomes
                // 1.235, with units after a space when present.
                tableLayoutPanel.Controls.Add(CreateDataLabel($"{itemsToPrompt[index].RemainingInventory:0.0##}{units}"), 1, index + previousRowCount);
            }
            tableLayoutPanel.ResumeLayout();
            // Each table adds its own rows' height, so both calls together grow the form by all
            // items times RowHeight.
            Height = Height + ( itemsToPrompt.Count * RowHeight);
        }

        /// <summary>
        /// With UseMnemonic off, an ampersand in a title shows as written instead of marking an
        /// access key.
        /// </summary>
        private Label CreateDataLabel(string text )
        {
            return new Label
            {
                Anchor = AnchorStyles.None,
                AutoSize = true,
                Text = text,
                UseMnemonic = false
            };
        }
    }
}
