/*
 * Edits one upload interface's settings in a modal dialog and writes its choices back into an
 * ImportProvider. The custom ShowDialog overload places the provider's own settings panel in the
 * form and fills three checklists: event types, patient fields and order fields. It then shows the
 * form and either undoes the provider's config changes or saves the three lists as integer bit
 * masks. The three masked properties convert between checked items and those masks.
 */
using System;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects.Business;
using GalsaNex.Pharmacy.DataInterface;

namespace GalsaNexPharmacyAdmin.Forms
{
    public partial class EditProviderConfig : DortaRex.GalsaNex.Controls.BaseForms.SkinnedFormBase
    {
        /// <summary>
        /// These fields carry the ShowDialog arguments to the OK handler, which checks for
        /// overlaps, and to the cancel path, which undoes changes.
        /// </summary>
        private IUploadDataProvider _provider;
        private ImportProvider _config;
        private ImportProviders _allProviders;

        public EditProviderConfig()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Call this overload, not the plain ShowDialog, because it is what fills the lists and
        /// saves the results.
        /// </summary>
        public DialogResult ShowDialog(Form parentForm, ImportProviders allProviders, ImportProvider config, IUploadDataProvider provider, int? facilityId)
        {

            // The facility id is set only while the dialog is open and is reset to null before
            // returning.
            provider.Config.CurrentFaciltiyId = facilityId;
            _provider = provider;
            _config = config;
            UserControl pnl = provider.UploadConfigPanel ?? new UserControl();
            pnlConfig.Controls.Add(pnl);
            pnl.Location = new System.Drawing.Point(0, 0);

            _allProviders = allProviders;
            // The form grows or shrinks by the gap between the embedded panel and pnlConfig. For
            // example, an 800x400 panel against 751x390 adds 49 to the width and 10 to the height.
            this.Size = new System.Drawing.Size(this.Width + (pnl.Width - pnlConfig.Width), this.Height + (pnl.Height - pnlConfig.Height));
            foreach (var method in DataProviderInfo.GetSupportedMethods(provider))
                lstMethods.Items.Add(new ListValue { Key = method.Key, Title = method.Value }, false);
            // The masks are applied only after the items exist, because the setters tick items
            // that are already in the list.
            SelectedMethods = config.SupportedMethods;

            foreach (var field in DataProviderInfo.GetFilterPatientFields())
            {
                lstPatFields.Items.Add(new PatientFieldListValue { Key = field.Key, Title = field.Value }, false);
            }
            SelectedPatientFields = config.PatientFields;

            foreach (var field in DataProviderInfo.GetFilterOrderFields())
            {
                lstOrderFields.Items.Add(new OrderFieldListValue { Key = field.Key, Title = field.Value }, false);
            }
            SelectedOrderFields = config.OrderFields;

            // Tabs are removed after their lists are filled, so hidden lists still hold the stored
            // masks and are written back on OK.
            if(!provider.SupportsMethod(UploadMethods.PatientDataChange))
            {
                tabNavigation.TabPages.Remove(tpPatientFields);
            }

            if (!provider.SupportsMethod(UploadMethods.OrderChangeImported))
            {
                tabNavigation.TabPages.Remove(tpOrderFields);
            }

            var ret = ShowDialog(parentForm);
            // Any result other than Cancel saves the masks. Only bits that match a listed item
            // survive the round trip.
            if (ret == DialogResult.Cancel)
            {
                _provider.Config.UndoChanges();
            }
            else
            {
                config.SupportedMethods = SelectedMethods;
                config.OrderFields = SelectedOrderFields;
                config.PatientFields = SelectedPatientFields;
            }

            provider.Config.CurrentFaciltiyId = null;

            return ret;
        }

        /// <summary>
        /// Each event-type Key is used directly as a flag value, and the checked keys are ORed into
        /// one mask.
        /// </summary>
        int SelectedMethods
        {
            get
            {
                int mask = 0;
                foreach (ListValue lv in lstMethods.CheckedItems)
                {
                    mask |= (int)lv.Key;
                }
                return mask;

            }
            set
            {

                for (int i = 0; i < lstMethods.Items.Count; i++)
                {
                    ListValue lv = (ListValue)lstMethods.Items[i];
                    // An item is ticked only when every bit of its Key is present in the mask.
                    lstMethods.SetItemChecked(i, (value & (int)lv.Key) == (int)lv.Key);
                }
            }
        }

        /// <summary>
        /// Here a field Key is a bit position, not a flag. Key 3 gives 2^3 = 8, and a mask of 10
        /// ticks keys 1 and 3.
        /// </summary>
        int SelectedOrderFields
        {
            get
            {
                int mask = 0;
                foreach (OrderFieldListValue lv in lstOrderFields.CheckedItems)
                {
                    mask |= (int)Math.Pow(2, (int)lv.Key);
                }
                return mask;

            }
            set
            {

                for (int i = 0; i < lstOrderFields.Items.Count; i++)
                {
                    OrderFieldListValue lv = (OrderFieldListValue)lstOrderFields.Items[i];
                    lstOrderFields.SetItemChecked(i, (value & ((int)Math.Pow(2, (int)lv.Key))) == (int)Math.Pow(2, (int)lv.Key));
                }
            }
        }

        /// <summary>
        /// Works the same way as SelectedOrderFields, using the patient field keys as bit
        /// positions.
        /// </summary>
        int SelectedPatientFields
        {
            get
            {
                int mask = 0;
                foreach (PatientFieldListValue lv in lstPatFields.CheckedItems)
                {
                    mask |= (int)Math.Pow(2, (int)lv.Key);
                }
                return mask;

            }
            set
            {

                for (int i = 0; i < lstPatFields.Items.Count; i++)
                {
                    PatientFieldListValue lv = (PatientFieldListValue)lstPatFields.Items[i];
                    lstPatFields.SetItemChecked(i, (value & ((int)Math.Pow(2,(int)lv.Key))) == (int)Math.Pow(2, (int)lv.Key));
                }
            }
        }

        private void FormOkButton_Click(object sender, EventArgs e)
        {
            // Rejects the dialog if any event-type bit chosen here is also in the mask returned
            // for the other interfaces, which keeps the form open.
            if ((this._allProviders.GetAlreadySupportedMethods(this._config) &  SelectedMethods) != 0)
            {
                DortaRex.GalsaNex.Controls.Forms.MessageBoxOK.ShowMessageBox("Invalid Selections", "One or more selected Methods is already in use by another interface.", this, MessageBoxIcon.Error);
                return;
            } 
            // Set here, not on the button: Mono's dialog closes as soon as a button's result is set, before this handler runs.
            this.DialogResult = DialogResult.OK;
        }

        class ListValue
        {
            public UploadMethods Key;
            public string Title;

            /// <summary>
            /// The CheckedListBox displays items through ToString, so the Title is what the user
            /// sees.
            /// </summary>
            public override string ToString()
            {
                return this.Title;
            }
        }

        class PatientFieldListValue
        {
            public ImportSettings.PatientFields Key;
            public string Title;

            public override string ToString()
            {
                return this.Title;
            }
        }

        class OrderFieldListValue
        {
            public ImportSettings.OrderFields Key;
            public string Title;

            public override string ToString()
            {
                return this.Title;
            }
        }
    }
}
