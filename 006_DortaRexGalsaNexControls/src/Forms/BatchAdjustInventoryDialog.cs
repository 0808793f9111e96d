/*
 * Moves inventory items whose manual count differs from their current quantity into a receive list
 * when the count is higher and a dispose list when it is lower, then shows both lists side by
 * side. ShowDialog must fill and render both lists before the modal loop starts. On OK,
 * btnOK_Click reads the lists back, gets a witness through GetWitnessLogin when one is needed, and
 * saves one delivery plus each disposition. A single witness login is shared between the disposals
 * and the receipt, so the user is asked at most once per click.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Business.Security;
using Telerik.WinControls;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Objects;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public class BatchAdjustInventoryDialog : SkinnedFormBase
    {
        private System.ComponentModel.IContainer components = null;
        private Panel pnlData;
        private DortaRex.GalsaNex.Controls.Inventory.BatchDisposeList batchDisposeList1;
        private DortaRex.GalsaNex.Controls.Inventory.BatchReceiveList batchReceiveList1;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private Telerik.WinControls.UI.RadButton btnOK;
        public BatchAdjustInventoryDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Items with a null ManualCount, or a count equal to CurrentQuantity, are skipped. For
        /// example, a count of 12 against a quantity of 10 goes to receiving, while 8 against 10
        /// goes to disposal.
        /// </summary>
        public DialogResult ShowDialog(Form parentForm, IEnumerable<InventoryInfoInterface> list)
        {
            foreach (var i in list)
            {
                if (i.ManualCount != null)
                {
                    if (i.ManualCount.Value != i.CurrentQuantity)
                    {
                        if (i.ManualCount > i.CurrentQuantity)
                        {
                            batchReceiveList1.AddItem(i);
                        }
                        else
                        {
                            batchDisposeList1.AddItem(i);
                        }
                    }
                }
            }

            // Each list is rendered once, after all of its items have been added.
            batchReceiveList1.ShowItems();
            batchDisposeList1.ShowItems();

            // The result is OK only when btnOK_Click finishes every save. The Cancel button
            // carries DialogResult.Cancel.
            return ShowDialog(parentForm);
        }

        /// <summary>
        /// Checks run in this order: physical ID, notes, the disposals' rules, then witness. A failed or
        /// cancelled check returns without setting DialogResult, so the dialog stays open. Receipts are
        /// saved before disposals.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                AssistedLivingCenter fac = EnvironmentInfo.CurrentFacility;

                // A null facility compares unequal to true, so it requires neither a physical ID
                // nor notes.
                if (fac?.RequirePhysicalID == true)
                {
                    if (!ConfirmPhysicalLoginDialog.CheckID(this))
                        return;
                }

                if (fac?.RequireNoteForQuickAdjust == true)
                {
                    // An empty note in either list blocks the whole batch, and nothing is saved.
                    if (this.batchDisposeList1.HasEmptyNote() || this.batchReceiveList1.HasEmptyNote())
                    {
                        MessageBoxOK.ShowMessageBox("Note required for Quick Adjust", "You must enter notes for all adjusted items.", this, MessageBoxIcon.Asterisk);
                        return;
                    }
                }

                UserIdentity witnessUser = null;

                bool controlledSubstance = false;
                // The controlled-substance flag filled here decides the receive-witness rule
                // further down.
                MedCheckDelivery mc = batchReceiveList1.GetDelivery(out controlledSubstance);

                // A disposal missing its reason or method stores nothing, as Med Disposition's own screen.
                var dispositions = batchDisposeList1.GetDispositions(null);
                // Only the first invalid disposition has its broken rules shown; the user must fix
                // it and click OK again to see the next one.
                var invalid = dispositions.FirstOrDefault(d => !d.IsValid);
                if (invalid != null)
                {
                    MessageBoxOK.ShowObjectCannotBeSaved(invalid.BrokenRulesCollection, "$(Med Disposition)", this);
                    return;
                }

                // Disposals always need a witness, asked before anything is saved, so a cancelled
                // login stores nothing; a receipt needing one reuses it.
                if (dispositions.Count > 0)
                {
                    witnessUser = GetWitnessLogin();

                    if (witnessUser == null)
                    {
                        return;
                    }
                }

                if (mc.MedCount > 0)
                {
                    // A witness is needed if the facility requires one for every receipt, or for
                    // controlled receipts when this delivery contains a controlled substance.
                    if (fac.RequireWitnessOnReceiveAll || (fac.RequireWitnessOnReceiveCtl && controlledSubstance))
                    {
                        witnessUser = witnessUser ?? GetWitnessLogin();

                        if (witnessUser == null)
                        {
                            return;
                        }

                        // Only the witness's ContactGUID is stored on the delivery.
                        mc.WitnessGuid = witnessUser.ContactGUID;
                    }

                    // The delivery is saved before any disposition. If a later disposition save
                    // throws, the delivery stays saved and the dialog remains open.
                    mc.Save();
                }

                foreach (var d in dispositions)
                {
                    // witnessUser is non-null here, because a non-empty disposition list made the
                    // method return early whenever the login failed.
                    d.SetWitness(witnessUser);
                    d.Save();
                }

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                // DialogResult is left unset, so the dialog stays open after the error is shown.
                ExceptionDialog.DisplayException(ex, this);
            }
            finally
            {
                // Runs on every early return as well, so the wait cursor never sticks.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Shows the login dialog owned by ParentForm and passes the facility's physical-ID
        /// setting. It returns the logged-in user only on OK; any other result, such as Cancel,
        /// yields null, which callers treat as an abort.
        /// </summary>
        private DortaRex.GalsaNex.Objects.Business.Security.UserIdentity GetWitnessLogin()
        {
            bool requirePhyID = EnvironmentInfo.CurrentFacility.RequirePhysicalID;

            AccessLoginDialog adialog = new AccessLoginDialog(false, true, requirePhyID);
            DialogResult loginResult = adialog.ShowDialog(this.ParentForm);

            if (loginResult == DialogResult.OK)
            {
                return adialog.LoggedInUser;
            }
            else
            {
                return null;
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

        /// <summary>
        /// The receive list is docked left at a fixed width and the dispose list fills the
        /// remaining space. Only btnOK has a click handler; Cancel closes the form through its
        /// DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
            this.batchReceiveList1 = new DortaRex.GalsaNex.Controls.Inventory.BatchReceiveList();
            this.batchDisposeList1 = new DortaRex.GalsaNex.Controls.Inventory.BatchDisposeList();
            this.pnlData = new System.Windows.Forms.Panel();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.TitleBar)).BeginInit();
            this.contentPanel.SuspendLayout();
            this.pnlData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            this.SuspendLayout();
            // 
            // TitleBar
            // 
            this.TitleBar.Size = new System.Drawing.Size(908, 38);
            this.TitleBar.Text = "Adjust Inventory";
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Controls.Add(this.pnlData);
            this.contentPanel.Size = new System.Drawing.Size(899, 392);
            // 
            // batchReceiveList1
            // 
            this.batchReceiveList1.AutoScroll = true;
            this.batchReceiveList1.BackColor = System.Drawing.Color.Honeydew;
            this.batchReceiveList1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.batchReceiveList1.Dock = System.Windows.Forms.DockStyle.Left;
            this.batchReceiveList1.Location = new System.Drawing.Point(0, 0);
            this.batchReceiveList1.Name = "batchReceiveList1";
            this.batchReceiveList1.RaiseDataChangedEvents = false;
            this.batchReceiveList1.Size = new System.Drawing.Size(342, 335);
            this.batchReceiveList1.TabIndex = 0;
            // 
            // batchDisposeList1
            // 
            this.batchDisposeList1.AutoScroll = true;
            this.batchDisposeList1.BackColor = System.Drawing.Color.Ivory;
            this.batchDisposeList1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.batchDisposeList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.batchDisposeList1.Location = new System.Drawing.Point(342, 0);
            this.batchDisposeList1.Name = "batchDisposeList1";
            this.batchDisposeList1.RaiseDataChangedEvents = false;
            this.batchDisposeList1.Size = new System.Drawing.Size(547, 335);
            this.batchDisposeList1.TabIndex = 1;
            // 
            // pnlData
            // 
            this.pnlData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlData.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlData.Controls.Add(this.batchDisposeList1);
            this.pnlData.Controls.Add(this.batchReceiveList1);
            this.pnlData.Location = new System.Drawing.Point(4, 3);
            this.pnlData.Name = "pnlData";
            this.pnlData.Size = new System.Drawing.Size(891, 337);
            this.pnlData.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(812, 347);
            this.btnCancel.Name = "btnCancel";
            // 
            // 
            // 
            this.btnCancel.RootElement.ControlBounds = new System.Drawing.Rectangle(752, 347, 110, 24);
            this.btnCancel.Size = new System.Drawing.Size(77, 24);
            this.btnCancel.TabIndex = 33;
            this.btnCancel.Text = "Cancel";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(729, 347);
            this.btnOK.Name = "btnOK";
            // 
            // 
            // 
            this.btnOK.RootElement.ControlBounds = new System.Drawing.Rectangle(669, 347, 110, 24);
            this.btnOK.Size = new System.Drawing.Size(77, 24);
            this.btnOK.TabIndex = 32;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // BatchAdjustInventoryDialog
            // 
            this.Caption = "Adjust Inventory";
            this.ClientSize = new System.Drawing.Size(908, 452);
            this.Name = "BatchAdjustInventoryDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Adjust Inventory";
            ((System.ComponentModel.ISupportInitialize)(this.TitleBar)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.pnlData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
