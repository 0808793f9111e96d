/*
 * A panel whose StandingOrder setter loads an order into the fields and decides which of them may
 * be edited. Its Save copies the title, text and display flags back into the order, validates it,
 * and saves it. The start and end pickers edit the order through a shared
 * StandingOrderDatesWrapper built with CartGuid, so CartGuid has to be set before the order is
 * assigned. After saving, the held order is replaced by the one Save returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Simple.Classes;
using DortaRex.GalsaNex.Objects.Business;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
    /// <summary>
    /// Edits one informational (standing) order: title, text, start and end, and where it shows
    /// (med pass, MAR, physician's orders). A pharmacy's order keeps its title and text; its dates
    /// are changed through the override pickers. Save raises StandingOrderSaved.
    /// </summary>
    public class StandingOrderEditControl : Base
    {
        private StandingOrder _standingOrder;
        private Label lblTitle;
        private RadTextBox txtTitle;
        private Label lblDescription;
        private RadTextBox txtDescription;
        private DateTimeOverridePicker dtoStart;
        private DateTimeOverridePicker dtoEndDate;
        private RadCheckBox chkShowInMedPass;
        private RadCheckBox chkPrintOnMAR;
        private RadCheckBox chkPrintOnPO;
        private RadButton btnSave;

        public event EventHandler StandingOrderSaved;

        public StandingOrderEditControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The cart of the resident whose order is edited.
        /// </summary>
        public Guid CartGuid { get; set; }

        public StandingOrder StandingOrder
        {
            get { return _standingOrder; }
            set
            {
                _standingOrder = value;
                bool hasOrder = value != null;
                // With no order the whole control is disabled, and every field is cleared or
                // unchecked.
                Enabled = hasOrder;
                txtTitle.Text = value?.Title ?? string.Empty;
                txtDescription.Text = value?.Description ?? string.Empty;
                // Both pickers share one wrapper over the order, built with CartGuid as it is at
                // this moment. A later change to CartGuid reaches them only when the order is set
                // again.
                dtoStart.ObjectWrapper = dtoEndDate.ObjectWrapper = hasOrder ? new StandingOrderDatesWrapper(value, CartGuid) : null;
                chkShowInMedPass.Checked = hasOrder && value.ShowInMedPass;
                chkPrintOnMAR.Checked = hasOrder && value.PrintOnMAR;
                chkPrintOnPO.Checked = hasOrder && value.PrintOnPO;

                // A pharmacy's order keeps its text read-only, but IsTitleEditable can still open
                // the title. For example, a pharmacy-owned order with IsTitleEditable true has an
                // editable title and read-only text.
                bool textEditable = hasOrder && !value.IsOwnedByPharmacy;
                txtTitle.ReadOnly = !(textEditable || (hasOrder && value.IsTitleEditable));
                txtDescription.ReadOnly = !textEditable;
            }
        }

        /// <summary>
        /// Writes the fields into the order and saves it; nothing happens without an order, and an
        /// order without a title or ending before it starts, or breaking one of its rules, is refused with a message.
        /// </summary>
        public void Save()
        {
            if (_standingOrder == null)
            {
                return;
            }

            // The title is read from the box, but the dates are read from the order itself, which
            // the pickers edit through their wrapper. A title of only whitespace is refused.
            if (string.IsNullOrWhiteSpace(txtTitle.Text) || _standingOrder.EndDateActual < _standingOrder.StartDateActual)
            {
                MessageBoxOK.ShowMessageBox("Informational Order", "Enter a title, and an end that is not before the start.", ParentForm, MessageBoxIcon.Exclamation);
                return;
            }

            try
            {
                Cursor = Cursors.WaitCursor;
                // The title is stored trimmed, while the text is stored exactly as typed.
                _standingOrder.Title = txtTitle.Text.Trim();
                _standingOrder.Description = txtDescription.Text;
                _standingOrder.ShowInMedPass = chkShowInMedPass.Checked;
                _standingOrder.PrintOnMAR = chkPrintOnMAR.Checked;
                _standingOrder.PrintOnPO = chkPrintOnPO.Checked;
                // The fields are written before IsValid so the order's rules see the edits. A
                // failure lists each broken rule on its own line and leaves the edits in the order
                // unsaved.
                if (!_standingOrder.IsValid)
                {
                    MessageBoxOK.ShowMessageBox("Cannot Save", "Order cannot be saved for the following reason(s):\r\n\r\n\t- " + string.Join("\r\n\t- ", _standingOrder.BrokenRulesCollection), ParentForm, MessageBoxIcon.Error);
                    return;
                }
                _standingOrder.ApplyEdit();
                // Assigning through the property reloads the fields, flags and date wrapper from
                // the saved order, so later edits go to that order and not to the one held before
                // the save.
                StandingOrder = _standingOrder.Save();
                // This is raised only after a successful save; a validation failure or an
                // exception skips it.
                StandingOrderSaved?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.txtTitle = new RadTextBox();
            this.lblDescription = new Label();
            this.txtDescription = new RadTextBox();
            this.dtoStart = new DateTimeOverridePicker();
            this.dtoEndDate = new DateTimeOverridePicker();
            this.chkShowInMedPass = new RadCheckBox();
            this.chkPrintOnMAR = new RadCheckBox();
            this.chkPrintOnPO = new RadCheckBox();
            this.btnSave = new RadButton();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new Point(3, 6);
            this.lblTitle.Size = new Size(80, 20);
            this.lblTitle.Text = "Title:";
            // 
            // txtTitle
            // 
            this.txtTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtTitle.MaxLength = 50;
            this.txtTitle.Location = new Point(86, 4);
            this.txtTitle.Size = new Size(510, 20);
            this.txtTitle.Name = "txtTitle";
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new Point(3, 32);
            this.lblDescription.Size = new Size(80, 20);
            this.lblDescription.Text = "Order:";
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtDescription.MaxLength = 2000;
            this.txtDescription.Multiline = true;
            this.txtDescription.ScrollBars = ScrollBars.Vertical;
            this.txtDescription.Location = new Point(86, 30);
            this.txtDescription.Size = new Size(510, 90);
            this.txtDescription.Name = "txtDescription";
            // 
            // dtoStart
            // 
            this.dtoStart.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.dtoStart.DataEntryType = DateTimeOverridePicker.EntryType.StartDate;
            this.dtoStart.Location = new Point(33, 124);
            this.dtoStart.Size = new Size(230, 32);
            this.dtoStart.Name = "dtoStart";
            // 
            // dtoEndDate
            // 
            this.dtoEndDate.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.dtoEndDate.DataEntryType = DateTimeOverridePicker.EntryType.EndDate;
            this.dtoEndDate.Location = new Point(270, 124);
            this.dtoEndDate.Size = new Size(230, 32);
            this.dtoEndDate.Name = "dtoEndDate";
            // 
            // chkShowInMedPass
            // 
            this.chkShowInMedPass.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.chkShowInMedPass.Location = new Point(86, 156);
            this.chkShowInMedPass.Size = new Size(130, 18);
            this.chkShowInMedPass.Text = "Show in Med Pass";
            // 
            // chkPrintOnMAR
            // 
            this.chkPrintOnMAR.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.chkPrintOnMAR.Location = new Point(222, 156);
            this.chkPrintOnMAR.Size = new Size(110, 18);
            this.chkPrintOnMAR.Text = "Print on MAR";
            // 
            // chkPrintOnPO
            // 
            this.chkPrintOnPO.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.chkPrintOnPO.Location = new Point(338, 156);
            this.chkPrintOnPO.Size = new Size(160, 18);
            this.chkPrintOnPO.Text = "Print on Physician Orders";
            // 
            // btnSave
            // 
            this.btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSave.Location = new Point(516, 180);
            this.btnSave.Size = new Size(80, 24);
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = "Save";
            this.btnSave.Click += (s, e) => Save();
            // 
            // StandingOrderEditControl
            // 
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.dtoStart);
            this.Controls.Add(this.dtoEndDate);
            this.Controls.Add(this.chkShowInMedPass);
            this.Controls.Add(this.chkPrintOnMAR);
            this.Controls.Add(this.chkPrintOnPO);
            this.Controls.Add(this.btnSave);
            this.Name = "StandingOrderEditControl";
            this.Size = new Size(606, 211);
            this.ResumeLayout(false);
        }
    }
}
