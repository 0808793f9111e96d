/*
 * Shows a modal list of drug interaction warnings for one drug, along with the drugs that could
 * not be compared and a disclaimer. ShowDialog stores the DrugInteraction result and builds one
 * DrugInteractionWarning control per interaction. It then fills the excluded-drug list and sizes
 * the form from what was added before showing it. In editable mode, Save Anyway stays disabled
 * until the confirmation box is ticked. Printing turns the stored result into RTF in an off-screen
 * rich text box and prints it page by page from a shared character offset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Text;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Properties;
using DortaRex.GalsaNex.Objects.Commands;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public partial class DrugInteractionWarningDialog : SkinnedFormBase
    {
        #region Member Variables
        /// <summary>
        /// Set by ShowDialog and read by both fill methods and the print handler, so it must be
        /// assigned before any of them run.
        /// </summary>
        private DrugInteraction _interactions;  //provide a copy of the results so we can design the report to viewer when asked to print
        private bool _readOnly = true;
        #endregion

        /// <summary>
        /// Character offset where the next printed page starts. BeginPrint resets it and each
        /// PrintPage call advances it.
        /// </summary>
        private int _checkPrint;

        #region Interface
        public bool ReadOnly
        {
            get { return _readOnly; }
            set
            {
                // Read-only mode hides the checkbox and Save Anyway, leaving Cancel, relabelled
                // Close, as the only way out.
                _readOnly = value;
                chkConfirmInteraction.Visible = !_readOnly;
                FormOkButton.Visible = !_readOnly;

                FormCancelButton.Text = _readOnly ? "Close" : "Cancel";
                FormCancelButton.Focus();
            }
        }

        public bool IsUserReadConfirmationChecked => chkConfirmInteraction.Checked;
        #endregion

        #region OnLoad events
        public DrugInteractionWarningDialog(bool readOnly = true)
        {
            // ReadOnly is assigned only after InitializeComponent because its setter touches the
            // checkbox and buttons.
            InitializeComponent();
            ReadOnly = readOnly;

            txDisclaimer.Text = Resources.MEDISPAN_DISCLAIMER;
        }
        #endregion

        #region Event Handlers
        public DialogResult ShowDialog(Form parentForm, DrugInteraction interactions)
        {
            // The order matters: the result is stored first because both fill methods use it.
            // AdjustFormSize runs last because it sizes the form from the items and controls they
            // added.
            this._interactions = interactions;

            TitleBar.Text = string.Format("Drug Interaction Warnings for {0}", interactions.DrugName);
            
            this.FillInteractions();
            this.FillExcludedDrugs();
            AdjustFormSize();

            return base.ShowDialog(parentForm);
        }

        private void FillInteractions()
        {
            var index = 1;

            // With no interactions, the info strip becomes a large "No interactions found" banner
            // and no warning controls are added, so AdjustFormSize hides the warnings panel.
            if (_interactions.Interactions.Count == 0)
            {
                this.txInfo_DoubleClickToSeeMoreInfo.Text = "No interactions found";
                this.txInfo_DoubleClickToSeeMoreInfo.Font = new System.Drawing.Font("Microsoft Sans Serif",
                    20.25F, System.Drawing.FontStyle.Bold);
                txInfo_DoubleClickToSeeMoreInfo.BackColor = System.Drawing.Color.White;
                return;
            }

            // Rows share the panel height but are never shorter than 73 pixels. At the designer
            // height of 366, three warnings get 122 each, while ten get 366/10 = 36, which is
            // raised to 73, so the panel scrolls.
            var height = Math.Max(73, pnlWarningsPanel.Height / _interactions.Interactions.Count());
            // The designer's single percentage row is replaced by one fixed-height row per
            // warning.
            pnlWarningsPanel.RowStyles.Clear();

            // Warnings are added highest SeverityLevel first, and ControlIndex numbers them 1, 2,
            // 3 in that order.
            foreach (var interaction in _interactions.Interactions.OrderByDescending(i => i.SeverityLevel))
            {
                pnlWarningsPanel.Controls.Add(new DrugInteractionWarning
                {
                    Interaction = interaction,
                    ControlIndex = index++,
                    Dock = DockStyle.Top,
                    Height = height
                });
                pnlWarningsPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, height));
            }
        }

        private void FillExcludedDrugs()
        {
            if (_interactions.DrugNamesNotCompared != null)
                lstExcluded.Items.AddRange(_interactions.DrugNamesNotCompared);
        }

        private void chkConfirmInteraction_CheckedChanged(object sender, System.EventArgs e)
        {
            // Save Anyway starts disabled in the designer and is usable only while the
            // confirmation box is ticked.
            FormOkButton.Enabled = chkConfirmInteraction.Checked;
        }

        private void AdjustFormSize()
        {
            // The minimum size is cleared first so Height can drop below the designer's 785x408
            // minimum. It is raised again at the end.
            MinimumSize = new System.Drawing.Size(0, 0);

            // With nothing to list, the disclaimer panel grows to show more of its text and the
            // full-disclaimer link is hidden.
            if (this.lstExcluded.Items.Count == 0 && this.pnlWarningsPanel.Controls.Count == 0)
            {
                this.pnlDisclaimer.Height = 104;
                this.txDisclaimer.Height = 85;
                lblSeeFullDisclaimer.Visible = false;
            }

            lblNotCheckedTitle.Visible = lstExcluded.Items.Count > 0;
            lblNotCheckedDescription.Visible = lstExcluded.Items.Count > 0;
            lstExcluded.Visible = lstExcluded.Items.Count > 0;

            // Without excluded drugs, this panel shrinks to the checkbox plus a 2-pixel margin and
            // is shown only when editable, since read-only mode hides the checkbox.
            if (lstExcluded.Items.Count == 0)
            {
                this.pnlListOfNonCheckedDrugs.Visible = !this.ReadOnly;
                this.pnlListOfNonCheckedDrugs.MinimumSize = new System.Drawing.Size(765, this.chkConfirmInteraction.Height + 2);
                this.pnlListOfNonCheckedDrugs.Height = this.chkConfirmInteraction.Height + 2;
                this.chkConfirmInteraction.Top = 1;
            }

            // Height is summed from parts. For example, 110 plus a 20-pixel info strip, plus three
            // 122-pixel warnings capped at 366, plus the 110-pixel list panel and the 52-pixel
            // disclaimer, gives 658.
            Height = 110 + txInfo_DoubleClickToSeeMoreInfo.Height;
            pnlWarningsPanel.Visible = pnlWarningsPanel.Controls.Count > 0;

            var target = pnlWarningsPanel.Controls.Cast<Control>().Sum(cntrl => cntrl.Height);
            Height += Math.Min(366, target);

            if (lstExcluded.Items.Count > 0 || !ReadOnly)
                Height += pnlListOfNonCheckedDrugs.Height;
            Height += pnlDisclaimer.Height;

            // The computed size becomes the minimum, so the user can enlarge the dialog but not
            // shrink it.
            MinimumSize = new System.Drawing.Size(Width, Height);
        }

        private void lblSeeFullDisclaimer_Click(object sender, System.EventArgs e)
        {
            var title = "Drug Interactions Check Disclaimer Statement";
            using (var note = new NoteForm { Note = Resources.MEDISPAN_DISCLAIMER, ReadOnly = true, Text = title })
            {
                note.ShowDialog();
            }
        }

        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            // PrintDocument.Print runs synchronously, so both page handlers finish before the
            // using blocks dispose the document and the dialog.
            using (var dlg = new PrintDialog())
            using (var pd = new PrintDocument())
            {

            dlg.Document = pd;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                pd.BeginPrint += DocumentToPrint_BeginPrint;
                pd.PrintPage += DocumentToPrint_PrintText;

                var buffer = new StringBuilder();

                // The RTF declares one font and puts the title in bold. For each interaction it
                // appends the drug pair, severity, onset and management, then the detail sections,
                // separated by blank paragraphs.
                buffer.Append(@"{\rtf1{\fonttbl{\f0\fnil\fcharset204 Microsoft Sans Serif;}}");
                buffer.Append(@"\b " + TitleBar.Text + @"\b0 \par\par");
                foreach (var info in _interactions.Interactions)
                {
                    var header = string.Format(@"Drug Interactions between \b {0} \b0 and \b {1} \b0" + @"\par", 
                        info.DrugInteraction.DrugName, info.DrugName);
                    buffer.Append(header);
                    var severity = string.Format(@"\b Severity \b0 : {0}" + @"\par" + @"\b Onset \b0 : {1}" + @"\par{2}\par",
                        info.SeverityDesc, info.Onset, info.ManagementDesc);
                    buffer.Append(severity);
                    var details = string.Format(@"\b Warning \b0 : {0}" + @"\par" + @" \b Effects \b0 : {1}" + @"\par"
                            + @" \b Mechanism \b0 : {2}" + @"\par" + @" \b Management \b0 : {3}" + @"\par"
                            + @" \b Discussion \b0 : {4} \par" + @" \b References \b0 : {5}",
                            info.Warning, info.Effects, info.Mechanism, info.Management, info.Discussion, info.References);
                    buffer.Append(details);
                    buffer.Append(@"\par\par\par");
                }
                buffer.Append("}");

                _textHolder.Rtf = buffer.ToString();
                pd.Print();
            }
            }
        }

        private void DocumentToPrint_BeginPrint(object sender, PrintEventArgs e)
        {
            // Restarting at offset 0 makes every print job begin at the first character.
            _checkPrint = 0;
        }

        private void DocumentToPrint_PrintText(object sender, PrintPageEventArgs e)
        {
            // The returned value becomes the start of the next page, and pages continue while it
            // is below TextLength.
            _checkPrint = _textHolder.Print(_checkPrint, _textHolder.TextLength, e, new System.Windows.Forms.Padding(0));
            // Check for more pages
            e.HasMorePages = _checkPrint < _textHolder.TextLength;
        }

        #endregion

        #region Member Vars.
        /// <summary>
        /// Rich text box created with the form and never shown; it only holds the RTF that gets
        /// printed.
        /// </summary>
        RichTextBoxEx _textHolder = new RichTextBoxEx();
        #endregion
    }
}
