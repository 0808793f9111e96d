/*
 * Lets a user pick a resident, or scan a medication barcode, and records disposals through the
 * embedded DestroyMeds panel. A scan arriving on the static EventReceiver is processed by the
 * current pharmacy and matched against the facility's treatment list; the match selects the owning
 * patient, then the treatment. A patient change in the list is passed into DestroyMeds, and each
 * disposal it reports is added to the list shown in the grid. Dispose removes the scan handler.
 */
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Common;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Security;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static DortaRex.GalsaNex.Controls.DestroyMeds;
using static DortaRex.GalsaNex.Controls.ControlsCommon;

namespace DortaRex.GalsaNex.UserControls
{
    public class MedDestructionControl : BaseControl
    {
        /// <summary>
        /// Loaded on the first scan and kept for the control's lifetime, so treatments added
        /// afterwards are not matched.
        /// </summary>
        private TreatmentList _treatmentFacilityList;
        /// <summary>
        /// Feeds lvwDisposedMeds; as a BindingList, inserts appear in the grid without rebinding.
        /// </summary>
        private BindingList<DisposedMed> _disposedMeds = new BindingList<DisposedMed>();
        private Guid _selectedTreatmentGuid;

        private System.ComponentModel.IContainer components;
        private Telerik.WinControls.UI.RadPanel PatientPanelBar;
        private System.Windows.Forms.BindingSource patientListBindingSource;
        private DortaRex.GalsaNex.Controls.DestroyMeds destroyMeds1;
        private DortaRex.GalsaNex.Controls.PatientsControl patientsControl;
        private BarCodeErrorControl barCodeErrorControl1;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private System.Windows.Forms.Panel pnlDisposed;
        private System.Windows.Forms.Label lblDisposedMeds;
        private Telerik.WinControls.UI.RadGridView lvwDisposedMeds;
        private System.Windows.Forms.Panel pnlSeparator;

        public MedDestructionControl(UserIdentity witnessUser, PatientsControl.SortOrderHolder sortOrderHolder)
        {
            // The RecordDisposition check runs before InitializeComponent, ahead of control
            // creation, scanner hookup and patient loading.
            UserIdentity.LoggedInUser.CheckAllowed(global::GalsaNex.Security.SecurityRight.RecordDisposition);
            InitializeComponent();

            MainForm.CurrentInstance.EnableBarCodeForControl(this);
            // Scanning is enabled for this whole control, then turned off for the controls
            // DestroyMeds lists in DisabledBarcodeControls.
            MainForm.CurrentInstance.DisableBarCodeForControl(destroyMeds1.DisabledBarcodeControls);

            patientsControl.Initialize(MainForm.CurrentInstance.ALC, sortOrderHolder);
            patientsControl.ReloadPatientList();

            destroyMeds1.Witness = witnessUser;

            destroyMeds1.OnMedDisposed += DestroyMeds1_OnMedDisposed;

            EventReceiver.ItemScanned += ItemScanned;

            // Column names must match DisposedMed property names for values to show.
            RadGridViewHelper.AddGridTextColumn(lvwDisposedMeds, typeof(string), "PatientName", "Patient Name", 200, true);
            RadGridViewHelper.AddGridTextColumn(lvwDisposedMeds, typeof(string), "MedDescription", "Drug Name", 325, true);
            RadGridViewHelper.AddGridTextColumn(lvwDisposedMeds, typeof(string), "RxCode", "RX Number", 130, true);
            RadGridViewHelper.AddGridTextColumn(lvwDisposedMeds, typeof(string), "DestroyedQuantity", "Quantity Disposed", 120, true);
            RadGridViewHelper.AddGridTextColumn(lvwDisposedMeds, typeof(string), "GiveUnits", "Unit Type", 75, true);
            lvwDisposedMeds.DataBindings.Clear();
            lvwDisposedMeds.DataSource = _disposedMeds;

            SoftwareFeatureUsage.AddUse(SoftwareFeature.DrugDisposal);
        }

        private void DestroyMeds1_OnMedDisposed(DisposedMed disposedMed)
        {
            // Inserting at index 0 keeps the newest disposal at the top of the grid.
            _disposedMeds.Insert(0, disposedMed);
        }

        private void ItemScanned(object sender, ScannedItemEventArgs args)
        {
            // Empty scans and scans flagged Stop are ignored without an error message.
            if (string.IsNullOrEmpty(args.ScannedStringRaw) || args.Stop)
            {
                return;
            }

            string barCode = Objects.EnvironmentInfo.CurrentPharmacy.ProcessBarCode(args.ScannedStringRaw);

            LookupTreatments(barCode, args.ScannedStringRaw);
        }

        private void LookupTreatments(string barCode, string rawBarCode)
        {
            if (_treatmentFacilityList == null)
            {
                _treatmentFacilityList = TreatmentList.Get(Objects.EnvironmentInfo.CurrentFacility.OrganizationId);
            }

            Guid patientGuid = Guid.Empty;
            Guid treatmentGuid = Guid.Empty;
            foreach (TreatmentInfo treatmentInfo in _treatmentFacilityList)
            {
                // The processed and the raw scan are both tried, so a treatment matches if either
                // form is among its barcodes; the first match in list order wins.
                if (IsBarcodeMatch(treatmentInfo, barCode) || IsBarcodeMatch(treatmentInfo, rawBarCode))
                {
                    treatmentGuid = treatmentInfo.GUID;
                    // The patient GUID comes from the item returned by GetItem.
                    patientGuid = treatmentInfo.GetItem().PatientGuid;
                    break;
                }
            }

            if (patientGuid != Guid.Empty)
            {
                // If the patient is found but SelectPatientByGuid returns false, nothing more
                // happens and no error is shown.
                if (patientsControl.SelectPatientByGuid(patientGuid))
                {
                    if (treatmentGuid != Guid.Empty)
                    {
                        destroyMeds1.SelectTreatment(treatmentGuid);
                        _selectedTreatmentGuid = Guid.Empty;
                    }
                }
            }
            else
            {
                // error
                barCodeErrorControl1.DisplayInvalidScanMessage(BarCodeErrorControl.ScanMessageType.InvalidMedRx, true, false);
            }

        }

        private static bool IsBarcodeMatch(TreatmentInfo treatmentInfo, string barcode)
        {
            return PickListItem.IsBarcodeMatch(barcode, treatmentInfo.Barcodes);
        }

        private void patientsControl1_OnPatientChanged(PatientInfo patientInfo)
        {
            try
            {
                // The wait cursor is restored in finally even when this throws; errors go to an
                // exception dialog instead of propagating.
                Cursor = Cursors.WaitCursor;

                // A null patient, or one whose Patient is null, leaves DestroyMeds on its previous
                // selection.
                if (patientInfo != null &&
                    patientInfo.Patient != null)
                {
                    destroyMeds1.SelectedPatient = patientInfo.Patient;

                    if (_selectedTreatmentGuid != Guid.Empty)
                    {
                        destroyMeds1.SelectTreatment(_selectedTreatmentGuid);
                        _selectedTreatmentGuid = Guid.Empty;
                    }
                }
            }
            catch (Exception error)
            {
                ExceptionDialog.DisplayException(error, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Unsubscribing outside the disposing check removes the handler on both dispose paths,
            // so the static event no longer calls into this control.
            EventReceiver.ItemScanned -= ItemScanned;
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the patient list on the left, DestroyMeds on the right with the hidden barcode
        /// error panel over its top, and the disposed grid along the bottom; DestroyMeds starts
        /// disabled, and the patient-changed handler is wired here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.PatientPanelBar = new Telerik.WinControls.UI.RadPanel();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.patientListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.barCodeErrorControl1 = new DortaRex.GalsaNex.UserControls.BarCodeErrorControl();
            this.pnlDisposed = new System.Windows.Forms.Panel();
            this.pnlSeparator = new System.Windows.Forms.Panel();
            this.lblDisposedMeds = new System.Windows.Forms.Label();
            this.lvwDisposedMeds = new Telerik.WinControls.UI.RadGridView();
            this.destroyMeds1 = new DortaRex.GalsaNex.Controls.DestroyMeds();
            this.patientsControl = new DortaRex.GalsaNex.Controls.PatientsControl();
            this.radPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PatientPanelBar)).BeginInit();
            this.PatientPanelBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.patientListBindingSource)).BeginInit();
            this.pnlDisposed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvwDisposedMeds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvwDisposedMeds.MasterTemplate)).BeginInit();
            this.SuspendLayout();
            // 
            // radPanel1
            // 
            this.radPanel1.Controls.Add(this.pnlDisposed);
            this.radPanel1.Controls.Add(this.barCodeErrorControl1);
            this.radPanel1.Controls.Add(this.destroyMeds1);
            this.radPanel1.Controls.Add(this.PatientPanelBar);
            this.radPanel1.Size = new System.Drawing.Size(862, 607);
            // 
            // PatientPanelBar
            // 
            this.PatientPanelBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.PatientPanelBar.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.PatientPanelBar.Controls.Add(this.radLabel1);
            this.PatientPanelBar.Controls.Add(this.patientsControl);
            this.PatientPanelBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.PatientPanelBar.ForeColor = System.Drawing.Color.Black;
            this.PatientPanelBar.Location = new System.Drawing.Point(7, 3);
            this.PatientPanelBar.Name = "PatientPanelBar";
            // 
            // 
            // 
            this.PatientPanelBar.RootElement.ControlBounds = new System.Drawing.Rectangle(7, 3, 309, 435);
            this.PatientPanelBar.Size = new System.Drawing.Size(309, 435);
            this.PatientPanelBar.TabIndex = 0;
            this.PatientPanelBar.Text = "radPanelBar1";
            // 
            // radLabel1
            // 
            this.radLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel1.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.radLabel1.Location = new System.Drawing.Point(4, 0);
            this.radLabel1.Name = "radLabel1";
            // 
            // 
            // 
            this.radLabel1.RootElement.ControlBounds = new System.Drawing.Rectangle(4, 3, 62, 19);
            this.radLabel1.Size = new System.Drawing.Size(62, 19);
            this.radLabel1.TabIndex = 3;
            this.radLabel1.Text = "Residents";
            this.radLabel1.ThemeName = "GalsaNex_Theme";
            // 
            // patientListBindingSource
            // 
            this.patientListBindingSource.DataSource = typeof(DortaRex.GalsaNex.Objects.ReadOnly.PatientInfo);
            // 
            // barCodeErrorControl1
            // 
            this.barCodeErrorControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.barCodeErrorControl1.Location = new System.Drawing.Point(322, 6);
            this.barCodeErrorControl1.Name = "barCodeErrorControl1";
            this.barCodeErrorControl1.Size = new System.Drawing.Size(535, 186);
            this.barCodeErrorControl1.TabIndex = 2;
            this.barCodeErrorControl1.Visible = false;
            // 
            // pnlDisposed
            // 
            this.pnlDisposed.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDisposed.Controls.Add(this.pnlSeparator);
            this.pnlDisposed.Controls.Add(this.lblDisposedMeds);
            this.pnlDisposed.Controls.Add(this.lvwDisposedMeds);
            this.pnlDisposed.ForeColor = System.Drawing.Color.Black;
            this.pnlDisposed.Location = new System.Drawing.Point(7, 444);
            this.pnlDisposed.Name = "pnlDisposed";
            this.pnlDisposed.Size = new System.Drawing.Size(850, 158);
            this.pnlDisposed.TabIndex = 3;
            // 
            // pnlSeparator
            // 
            this.pnlSeparator.BackColor = System.Drawing.Color.Silver;
            this.pnlSeparator.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSeparator.ForeColor = System.Drawing.Color.Silver;
            this.pnlSeparator.Location = new System.Drawing.Point(0, 0);
            this.pnlSeparator.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSeparator.Name = "pnlSeparator";
            this.pnlSeparator.Size = new System.Drawing.Size(850, 2);
            this.pnlSeparator.TabIndex = 1;
            // 
            // lblDisposedMeds
            // 
            this.lblDisposedMeds.AutoSize = true;
            this.lblDisposedMeds.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblDisposedMeds.Location = new System.Drawing.Point(4, 10);
            this.lblDisposedMeds.Name = "lblDisposedMeds";
            this.lblDisposedMeds.Size = new System.Drawing.Size(132, 20);
            this.lblDisposedMeds.TabIndex = 0;
            this.lblDisposedMeds.Text = "Disposed Meds";
            // 
            // lvwDisposedMeds
            // 
            this.lvwDisposedMeds.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvwDisposedMeds.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lvwDisposedMeds.Location = new System.Drawing.Point(0, 33);
            this.lvwDisposedMeds.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.lvwDisposedMeds.MasterTemplate.AllowAddNewRow = false;
            this.lvwDisposedMeds.MasterTemplate.AllowDragToGroup = false;
            this.lvwDisposedMeds.MasterTemplate.ShowRowHeaderColumn = false;
            this.lvwDisposedMeds.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.lvwDisposedMeds.Name = "lvwDisposedMeds";
            this.lvwDisposedMeds.ReadOnly = true;
            // 
            // 
            // 
            this.lvwDisposedMeds.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 33, 850, 122);
            this.lvwDisposedMeds.ShowGroupPanel = false;
            this.lvwDisposedMeds.Size = new System.Drawing.Size(850, 122);
            this.lvwDisposedMeds.TabIndex = 0;
            this.lvwDisposedMeds.Text = "lvwDisposedMeds";
            // 
            // destroyMeds1
            // 
            this.destroyMeds1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.destroyMeds1.AutoScroll = true;
            this.destroyMeds1.Enabled = false;
            this.destroyMeds1.Location = new System.Drawing.Point(322, 3);
            this.destroyMeds1.Name = "destroyMeds1";
            this.destroyMeds1.RaiseDataChangedEvents = false;
            this.destroyMeds1.SelectedPatient = null;
            this.destroyMeds1.Size = new System.Drawing.Size(540, 435);
            this.destroyMeds1.TabIndex = 1;
            // 
            // patientsControl
            // 
            this.patientsControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.patientsControl.FilterByRight = global::GalsaNex.Security.SecurityRight.RecordDisposition;
            this.patientsControl.IgnoreKeystrokes = true;
            this.patientsControl.Location = new System.Drawing.Point(2, 23);
            this.patientsControl.Name = "patientsControl";
            this.patientsControl.Size = new System.Drawing.Size(304, 395);
            this.patientsControl.TabIndex = 1;
            this.patientsControl.UseImages = false;
            this.patientsControl.OnPatientChanged += new DortaRex.GalsaNex.Controls.PatientsControl.PatientChanged(this.patientsControl1_OnPatientChanged);
            // 
            // MedDestructionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "MedDestructionControl";
            this.Size = new System.Drawing.Size(862, 607);
            this.radPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PatientPanelBar)).EndInit();
            this.PatientPanelBar.ResumeLayout(false);
            this.PatientPanelBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.patientListBindingSource)).EndInit();
            this.pnlDisposed.ResumeLayout(false);
            this.pnlDisposed.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvwDisposedMeds.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvwDisposedMeds)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
