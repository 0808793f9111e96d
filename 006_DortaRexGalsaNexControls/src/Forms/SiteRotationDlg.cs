/*
 * Builds an ordered list of body sites from the full site list. Add copies the selected source
 * site to the end of the rotation, and double-clicking a source site does the same. Remove drops
 * the selected rotation entry, and Up and Down shift it one place. The rotation list is the
 * dialog's only state: SelectedSitesLocation reads it back or replaces it, and OK and Cancel close
 * through their DialogResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Assessments;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Objects.Business.Facility;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// Defines an order's site rotation: the body sites used in turn, in order (a site may come back
    /// in the rotation).
    /// </summary>
    public class SiteRotationDlg : SkinnedFormBase
    {
        private ListBox lstSites;
        private ListBox lstRotation;
        private Button btnAdd;
        private Button btnRemove;
        private Button btnUp;
        private Button btnDown;
        private RadButton btnOK;
        private RadButton btnCancel;

        public SiteRotationDlg()
        {
            InitializeComponent();
            // Both lists show each item's CodeAndDescription property, so an entry copied from one
            // list to the other looks the same in both.
            lstSites.DisplayMember = lstRotation.DisplayMember = "CodeAndDescription";
            lstSites.Items.AddRange(BodyLocationHelper.GetListOfSites().Cast<object>().ToArray());
        }

        public List<BodyLocation> SelectedSitesLocation
        {
            // Returns the rotation in displayed order, repeats included.
            get { return lstRotation.Items.Cast<BodyLocation>().ToList(); }
            set
            {
                lstRotation.Items.Clear();
                // The value must not be null, since Cast on a null sequence throws.
                lstRotation.Items.AddRange(value.Cast<object>().ToArray());
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (lstSites.SelectedItem != null)
            {
                // The same site object may be added any number of times. Add returns the new
                // index, which is selected so that Up, Down or Remove act on it at once.
                lstRotation.SelectedIndex = lstRotation.Items.Add(lstSites.SelectedItem);
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (lstRotation.SelectedIndex >= 0)
            {
                lstRotation.Items.RemoveAt(lstRotation.SelectedIndex);
            }
        }

        private void Move(int step)
        {
            var index = lstRotation.SelectedIndex;
            // Ignores the move when nothing is selected or when it would leave the list. For
            // example, index 0 with step -1 stops here, and so does the last index with step +1.
            if (index < 0 || index + step < 0 || index + step >= lstRotation.Items.Count)
            {
                return;
            }
            var item = lstRotation.Items[index];
            lstRotation.Items.RemoveAt(index);
            lstRotation.Items.Insert(index + step, item);
            // Reselecting at the new index keeps the moved item selected, so repeated clicks keep
            // moving it.
            lstRotation.SelectedIndex = index + step;
        }

        private Button NewButton(string name, string text, int top, EventHandler click)
        {
            // Every button made here sits in the column at x=206 between the two lists, and only
            // its top differs.
            var button = new Button { Name = name, Text = text, Location = new System.Drawing.Point(206, top), Size = new System.Drawing.Size(70, 26) };
            button.Click += click;
            return button;
        }

        private void InitializeComponent()
        {
            this.lstSites = new System.Windows.Forms.ListBox();
            this.lstRotation = new System.Windows.Forms.ListBox();
            this.btnAdd = NewButton("btnAdd", "Add >", 40, this.btnAdd_Click);
            this.btnRemove = NewButton("btnRemove", "< Remove", 72, this.btnRemove_Click);
            this.btnUp = NewButton("btnUp", "Up", 120, (sender, e) => this.Move(-1));
            this.btnDown = NewButton("btnDown", "Down", 152, (sender, e) => this.Move(1));
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstSites
            // 
            this.lstSites.Location = new System.Drawing.Point(8, 8);
            this.lstSites.Name = "lstSites";
            this.lstSites.Size = new System.Drawing.Size(190, 238);
            this.lstSites.TabIndex = 0;
            this.lstSites.DoubleClick += new System.EventHandler(this.btnAdd_Click);
            // 
            // lstRotation
            // 
            this.lstRotation.Location = new System.Drawing.Point(284, 8);
            this.lstRotation.Name = "lstRotation";
            this.lstRotation.Size = new System.Drawing.Size(190, 238);
            this.lstRotation.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(318, 254);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(399, 254);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.lstSites);
            this.contentPanel.Controls.Add(this.lstRotation);
            this.contentPanel.Controls.Add(this.btnAdd);
            this.contentPanel.Controls.Add(this.btnRemove);
            this.contentPanel.Controls.Add(this.btnUp);
            this.contentPanel.Controls.Add(this.btnDown);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Controls.Add(this.btnCancel);
            // 
            // SiteRotationDlg
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Caption = "Site Rotation";
            this.ClientSize = new System.Drawing.Size(496, 340);
            this.Name = "SiteRotationDlg";
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
