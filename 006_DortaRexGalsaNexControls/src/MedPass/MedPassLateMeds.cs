/*
 * Shows a question with two answers, the first one preset. OK and Cancel close the dialog through
 * their DialogResult, and SelectedOption then gives the value tied to the chosen answer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.MedPass
{
    /// <summary>
    /// Asks which day a pass started near midnight belongs to (the time slot's question and its two
    /// answers). OK returns with SelectedOption set to the value of the answer chosen; the first
    /// answer is chosen to begin with.
    /// </summary>
    public class MedPassLateMeds : SkinnedFormBase
    {
        /// <summary>
        /// These values are only handed back by SelectedOption; the user sees only the option
        /// texts.
        /// </summary>
        private readonly object _firstValue;
        private readonly object _secondValue;
        private Label lblDescription;
        private RadRadioButton optFirst;
        private RadRadioButton optSecond;
        private RadButton btnOK;
        private RadButton btnCancel;

        public MedPassLateMeds(string description, string firstOptionText, object firstOptionValue, string secondOptionText, object secondOptionValue)
        {
            InitializeComponent();

            _firstValue = firstOptionValue;
            _secondValue = secondOptionValue;
            lblDescription.Text = description;
            optFirst.Text = firstOptionText;
            optSecond.Text = secondOptionText;
            optFirst.IsChecked = true;
        }

        public object SelectedOption
        {
            // The first value is returned unless the second answer is checked.
            get { return optSecond.IsChecked ? _secondValue : _firstValue; }
        }

        private void InitializeComponent()
        {
            this.lblDescription = new Label();
            this.optFirst = new RadRadioButton();
            this.optSecond = new RadRadioButton();
            this.btnOK = new RadButton();
            this.btnCancel = new RadButton();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new Point(12, 12);
            this.lblDescription.Size = new Size(456, 40);
            this.lblDescription.Name = "lblDescription";
            // 
            // optFirst
            // 
            this.optFirst.Location = new Point(24, 58);
            this.optFirst.Size = new Size(444, 20);
            this.optFirst.Name = "optFirst";
            // 
            // optSecond
            // 
            this.optSecond.Location = new Point(24, 84);
            this.optSecond.Size = new Size(444, 20);
            this.optSecond.Name = "optSecond";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(302, 118);
            this.btnOK.Size = new Size(80, 24);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(388, 118);
            this.btnCancel.Size = new Size(80, 24);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.lblDescription);
            this.contentPanel.Controls.Add(this.optFirst);
            this.contentPanel.Controls.Add(this.optSecond);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Controls.Add(this.btnCancel);
            // 
            // MedPassLateMeds
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Caption = "Confirm Pass Day";
            this.ClientSize = new Size(484, 190);
            this.Name = "MedPassLateMeds";
            this.StartPosition = FormStartPosition.CenterParent;
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
