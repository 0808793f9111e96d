/*
 * Shows a read-only text view of a pick list item's treatment. The constructor fetches the
 * treatment and writes its description and instructions. When the treatment is a Behavior, it adds
 * triggers and numbered interventions. The Close button only closes the form.
 */
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Objects.Business;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// The care plan of a behaviour on the med pass: its instructions, what triggers it and the
    /// interventions to try, in order.
    /// </summary>
    public class PlanForm : SkinnedFormBase
    {
        private TextBox txtPlan;
        private RadButton btnClose;

        public PlanForm(PickListItem item)
        {
            // Must run first: it creates txtPlan, which the text is written to at the end.
            InitializeComponent();
            var treatment = item.GetTreatment();
            Caption = "Plan - " + item.Description;
            var plan = new StringBuilder();
            plan.AppendLine(treatment.Description);
            plan.AppendLine();
            plan.AppendLine("Instructions: " + treatment.Instructions);
            // Treatments that are not Behavior get only the description and instructions.
            var behavior = treatment as Behavior;
            if (behavior != null)
            {
                plan.AppendLine("Triggers: " + behavior.Triggers);
                plan.AppendLine();
                plan.AppendLine("Interventions:");
                foreach (var intervention in behavior.Interventions.OrderBy(i => i.SeqNo))
                {
                    plan.AppendLine(intervention.SeqNo + ". " + intervention.Description + (intervention.IsMedication ? " (medication)" : ""));
                }
            }
            txtPlan.Text = plan.ToString();
        }

        private void InitializeComponent()
        {
            this.txtPlan = new System.Windows.Forms.TextBox();
            this.btnClose = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtPlan
            // 
            this.txtPlan.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPlan.Location = new System.Drawing.Point(8, 8);
            this.txtPlan.Multiline = true;
            this.txtPlan.Name = "txtPlan";
            this.txtPlan.ReadOnly = true;
            this.txtPlan.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtPlan.Size = new System.Drawing.Size(432, 250);
            this.txtPlan.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(365, 266);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 28);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.Click += (sender, e) => this.Close();
            // 
            // contentPanel
            // 
            this.contentPanel.Size = new System.Drawing.Size(448, 304);
            this.contentPanel.Controls.Add(this.txtPlan);
            this.contentPanel.Controls.Add(this.btnClose);
            // 
            // PlanForm
            // 
            this.ClientSize = new System.Drawing.Size(460, 350);
            this.Name = "PlanForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
