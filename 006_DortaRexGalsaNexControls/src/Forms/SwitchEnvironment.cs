/*
 * Lists the public environments from AppConfig in a drop-down, preselecting the current one. OK
 * saves the chosen key with the application version and hides the dialog; Cancel only hides it.
 */
using System;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public partial class SwitchEnvironment : GalsaNexBaseForm
    {
        public SwitchEnvironment()
        {
            InitializeComponent();

            var environs = AppConfig.GetAllPublicEnvironments();
            foreach (var i in environs.Keys)
            {
                // The label reads "[key] - name", and the key is kept in Tag for OkButtonClick to
                // read back.
                var item = new RadListDataItem("[" + i + "] - " + environs[i]) { Tag = i };
                cboEnvironment.Items.Add(item);

                // If no key matches, nothing is preselected.
                if (i == AppConfig.CurrentEnvironment)
                    cboEnvironment.SelectedItem = item;
            }
        }

        private void CancelButtonClick(object sender, EventArgs e)
        {
            Hide();
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            // With no selection, OK does nothing and the dialog stays open.
            if (cboEnvironment.SelectedItem == null)
                return;
            AppConfig.SetCurrentEnvironment((string)cboEnvironment.SelectedItem.Tag, EnvironmentInfo.ApplicationVersion);
            Hide();
        }
    }
}
