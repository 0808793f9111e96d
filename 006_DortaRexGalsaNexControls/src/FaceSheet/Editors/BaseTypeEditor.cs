/*
 * Provides a modal dialog for adding or editing one FaceSheetField, as a base that derived editors
 * fill in by overriding three hooks. ShowModal stores the field, sets the title from its IsNew
 * flag, calls InitializeControls and then blocks in ShowDialog. Save first asks
 * IsDataFilledCorrectly. Only a null or empty message leads to UpdateEntity, an OK result and
 * closing; any other text is shown as a warning and the dialog stays open. Cancel closes through
 * the button's DialogResult without calling UpdateEntity.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.FaceSheet.Classes;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects.Business.FaceSheet;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.FaceSheet.Editors
{
    public class BaseTypeEditor : SkinnedFormBase, IEditorView<FaceSheetField>
    {
        /// <summary>
        /// Set by ShowModal before InitializeControls runs, so overrides can read it through
        /// Entity.
        /// </summary>
        private FaceSheetField _editedField;
        private IContainer components;

        private RadButton btnCancel;
        private RadButton btnSave;
        private Panel pnlButtons;
        /// <summary>
        /// Protected internal so derived editors can place their input controls in this fill-docked
        /// area above the button strip.
        /// </summary>
        protected internal Panel pnlControls;

        public BaseTypeEditor()
        {
            InitializeComponent();
        }

        private void OnSaveButtonClick(object sender, EventArgs e)
        {
            // A null or empty string means the input is acceptable. The base implementation
            // returns null, so an editor that does not override it always saves.
            string message = IsDataFilledCorrectly();
            if (string.IsNullOrEmpty(message))
            {
                UpdateEntity();
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                MessageBoxOK.ShowMessageBox("Warning", message, this);
            }
        }

        #region IEditorView<FaceSheetField> Members

        public DialogResult ShowModal(FaceSheetField field)
        {
            if (field == null) throw new ArgumentNullException("field");

            _editedField = field;
            Caption = Text = _editedField.IsNew ? "Add field" : "Edit Field";
            InitializeControls();

            return ShowDialog();
        }

        public FaceSheetField Entity
        {
            get { return _editedField; }
        }

        #endregion
        protected virtual void InitializeControls()
        {

        }
        protected virtual string IsDataFilledCorrectly()
        {
            return null;
        }

        protected virtual void UpdateEntity()
        {

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.btnSave = new Telerik.WinControls.UI.RadButton();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.pnlControls = new System.Windows.Forms.Panel();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.pnlControls);
            this.contentPanel.Controls.Add(this.pnlButtons);
            this.contentPanel.Size = new System.Drawing.Size(416, 95);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnCancel.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(324, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            // 
            // btnSave
            // 
            this.btnSave.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnSave.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(243, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "Save";
            this.btnSave.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.btnSave.Click += new System.EventHandler(this.OnSaveButtonClick);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnSave);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(8, 53);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(408, 30);
            this.pnlButtons.TabIndex = 1;
            // 
            // pnlControls
            // 
            this.pnlControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlControls.Location = new System.Drawing.Point(8, 0);
            this.pnlControls.Name = "pnlControls";
            this.pnlControls.Size = new System.Drawing.Size(408, 53);
            this.pnlControls.TabIndex = 0;
            // 
            // BaseTypeEditor
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(425, 168);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "BaseTypeEditor";
            this.ShowInTaskbar = true;
            this.Text = "BaseTypeEditor";
            this.contentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.pnlButtons.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
