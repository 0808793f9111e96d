/*
 * A dialog that creates a new notification rule from a template. Binding the category list fills
 * the template list for the chosen category. Choosing a template copies its name into the name
 * box. OK is enabled only while a template is chosen and the name is not blank. When OK is
 * clicked, the rule is built from the template for the organization, saved at once, and the result
 * of Save is kept in SelectedRule.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Notifications;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Notifications
{
    /// <summary>
    /// Starts a new notification rule: the user picks a category, then one of its templates, and
    /// may rename it. OK saves the new rule of the organization and leaves it in SelectedRule (the rule screen lists it
    /// by the Id its save gives it); its condition values are then edited on the rule screen.
    /// </summary>
    public class NotificationRuleWizardDialog : SkinnedFormBase
    {
        private readonly NotificationTemplateList _templates;
        private readonly GalsaNexOrganizationBase _organization;

        private IContainer components;
        private Label lblCategory;
        private ComboBox cboCategory;
        private Label lblTemplate;
        private ListBox lstTemplates;
        private Label lblName;
        private TextBox txtName;
        private RadButton btnCancel;
        private RadButton btnOk;

        public NotificationRuleWizardDialog(NotificationConditionTypeList conditionTypes, NotificationTemplateList templates,
                                            GalsaNexOrganizationBase organization)
        {
            InitializeComponent();
            _templates = templates;
            _organization = organization;
            // Selecting a category through this binding raises CboCategory_SelectedIndexChanged,
            // which loads that category's templates.
            cboCategory.DataSource = templates.Categories;
        }

        public NotificationRule SelectedRule { get; private set; }

        private NotificationTemplateInfo SelectedTemplate => lstTemplates.SelectedItem as NotificationTemplateInfo;

        private void CboCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no category selected, the template list is emptied, and SelectedTemplate then
            // gives null.
            lstTemplates.DataSource = cboCategory.SelectedItem == null ? null : _templates.GetTemplatesForCategory((string)cboCategory.SelectedItem);
        }

        private void LstTemplates_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing another template replaces any name the user has typed.
            txtName.Text = SelectedTemplate?.Name ?? string.Empty;
            UpdateOk();
        }

        private void UpdateOk()
        {
            // Also runs on every change to the name, so clearing the name or the template disables
            // OK. AcceptButton then does nothing on Enter.
            btnOk.Enabled = SelectedTemplate != null && !string.IsNullOrWhiteSpace(txtName.Text);
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            // SelectedRule holds the object that Save returns, not the unsaved one built here.
            SelectedRule = new NotificationRule(SelectedTemplate)
            {
                Name = txtName.Text.Trim(),
                OrganizationId = _organization.OrganizationId
            }.Save();
            // Setting DialogResult closes the modal dialog. Cancel closes it through its own
            // DialogResult, leaving SelectedRule null.
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            lblCategory = new Label();
            cboCategory = new ComboBox();
            lblTemplate = new Label();
            lstTemplates = new ListBox();
            lblName = new Label();
            txtName = new TextBox();
            btnCancel = new RadButton();
            btnOk = new RadButton();
            ((ISupportInitialize)btnCancel).BeginInit();
            ((ISupportInitialize)btnOk).BeginInit();
            contentPanel.SuspendLayout();
            SuspendLayout();
            // 
            // contentPanel
            // 
            contentPanel.Controls.Add(lblCategory);
            contentPanel.Controls.Add(cboCategory);
            contentPanel.Controls.Add(lblTemplate);
            contentPanel.Controls.Add(lstTemplates);
            contentPanel.Controls.Add(lblName);
            contentPanel.Controls.Add(txtName);
            contentPanel.Controls.Add(btnOk);
            contentPanel.Controls.Add(btnCancel);
            contentPanel.Size = new Size(400, 330);
            // 
            // lblCategory
            // 
            lblCategory.AutoSize = true;
            lblCategory.Location = new Point(12, 15);
            lblCategory.Name = "lblCategory";
            lblCategory.Text = "Category:";
            // 
            // cboCategory
            // 
            cboCategory.DropDownStyle = ComboBoxStyle.DropDownList;
            cboCategory.Location = new Point(80, 12);
            cboCategory.Name = "cboCategory";
            cboCategory.Size = new Size(306, 21);
            cboCategory.TabIndex = 0;
            cboCategory.SelectedIndexChanged += CboCategory_SelectedIndexChanged;
            // 
            // lblTemplate
            // 
            lblTemplate.AutoSize = true;
            lblTemplate.Location = new Point(12, 45);
            lblTemplate.Name = "lblTemplate";
            lblTemplate.Text = "Template:";
            // 
            // lstTemplates
            // 
            lstTemplates.DisplayMember = "Name";
            lstTemplates.Location = new Point(80, 45);
            lstTemplates.Name = "lstTemplates";
            lstTemplates.Size = new Size(306, 186);
            lstTemplates.TabIndex = 1;
            lstTemplates.SelectedIndexChanged += LstTemplates_SelectedIndexChanged;
            // 
            // lblName
            // 
            lblName.AutoSize = true;
            lblName.Location = new Point(12, 248);
            lblName.Name = "lblName";
            lblName.Text = "Rule name:";
            // 
            // txtName
            // 
            txtName.Location = new Point(80, 245);
            txtName.Name = "txtName";
            txtName.Size = new Size(306, 20);
            txtName.TabIndex = 2;
            txtName.TextChanged += (sender, e) => UpdateOk();
            // 
            // btnOk
            // 
            btnOk.Enabled = false;
            btnOk.Location = new Point(230, 288);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 28);
            btnOk.TabIndex = 3;
            btnOk.Text = "OK";
            btnOk.Click += BtnOk_Click;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(311, 288);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 28);
            btnCancel.TabIndex = 4;
            btnCancel.Text = "Cancel";
            // 
            // NotificationRuleWizardDialog
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Caption = "New Notification Rule";
            ClientSize = new Size(412, 386);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "NotificationRuleWizardDialog";
            StartPosition = FormStartPosition.CenterParent;
            Text = "New Notification Rule";
            ((ISupportInitialize)btnCancel).EndInit();
            ((ISupportInitialize)btnOk).EndInit();
            contentPanel.ResumeLayout(false);
            contentPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
