using DortaRex.GalsaNex.UserControls.Controls;

namespace DortaRex.GalsaNex.UserControls
{
	partial class DropDownMenusSettings
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.Label lblTimeName;
			this.tabStrip = new Telerik.WinControls.UI.RadPageView();
			this.tiCommonTimes = new Telerik.WinControls.UI.RadPageViewPage();
			this.commonTimesControl = new DortaRex.GalsaNex.Controls.MedPass.Configuration.CommonTimesControl();
			this.tiCommonSchedules = new Telerik.WinControls.UI.RadPageViewPage();
			this.commonSchedulesControl1 = new DortaRex.GalsaNex.Controls.MedPass.Configuration.CommonSchedulesControl();
			this.tpSites = new Telerik.WinControls.UI.RadPageViewPage();
			this.bodyLocationControl = new BodyLocationControl();
			this.galsaNex_Theme1 = new DortaRex.GalsaNex.Controls.Themes.GalsaNex_Theme();
			this.tabSettings = new Telerik.WinControls.UI.RadPageView();
			this.tpCarts = new Telerik.WinControls.UI.RadPageViewPage();
			this.cartManagerControl = new CartManagerControl();
			this.tpExceptions = new Telerik.WinControls.UI.RadPageViewPage();
			this.customExceptionsControl = new CustomExceptionsControl();
			this.tpSuppliers = new Telerik.WinControls.UI.RadPageViewPage();
			this.medicationSupplierControl = new MedicationSupplierControl();
			this.tpDrugForms = new Telerik.WinControls.UI.RadPageViewPage();
			this.unitsOfMeasureControl = new UnitsOfMeasureControl();
			this.tpDispoMethods = new Telerik.WinControls.UI.RadPageViewPage();
			this.medDestructionMethodControl = new MedDestructionMethodControl();
			this.tpDispoReasons = new Telerik.WinControls.UI.RadPageViewPage();
			this.medDestructionReasonControl = new MedDestructionReasonControl();
			this.tpInterventions = new Telerik.WinControls.UI.RadPageViewPage();
			this.interventionsControl = new InterventionsControl();
			this.tpSideEffects = new Telerik.WinControls.UI.RadPageViewPage();
			this.sideAffectsControl = new SideAffectsControl();
			this.tpTimes = new Telerik.WinControls.UI.RadPageViewPage();
			this.panel1 = new System.Windows.Forms.Panel();
			this.tpNotes = new Telerik.WinControls.UI.RadPageViewPage();
			this.chartingNotesCategoriesControl1 = new ChartingNotesCategoriesControl();
			this.tpADLCats = new Telerik.WinControls.UI.RadPageViewPage();
			this.adlCategoriesControl = new DortaRex.GalsaNex.UserControls.Controls.ADLCategoriesControl();
			this.tpPRNReasons = new Telerik.WinControls.UI.RadPageViewPage();
			this.prnReasonsControl = new PRNReasonsControl();
			this.tpPRNResults = new Telerik.WinControls.UI.RadPageViewPage();
			this.prnResultsControl = new PRNResultsControl();
			this.tpVitals = new Telerik.WinControls.UI.RadPageViewPage();
			this.vitalSignsControl1 = new DortaRex.GalsaNex.Controls.MedPass.Configuration.VitalSignsControl();
			this.tbReceiveMedFlags = new Telerik.WinControls.UI.RadPageViewPage();
			this.featureGUI1 = new DortaRex.GalsaNex.Controls.Util.FeatureGUI(this.components);
			this.receivedMedFlagsControl = new ReceivedMedFlagsControl();
			this.tpPpeRequirements = new Telerik.WinControls.UI.RadPageViewPage();
			this.ctlRequirementControl = new PpeRequirementControl();
			lblTimeName = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.tabStrip)).BeginInit();
			this.tabStrip.SuspendLayout();
			this.tiCommonTimes.SuspendLayout();
			this.tiCommonSchedules.SuspendLayout();
			this.tpSites.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabSettings)).BeginInit();
			this.tabSettings.SuspendLayout();
			this.tpCarts.SuspendLayout();
			this.tpExceptions.SuspendLayout();
			this.tpSuppliers.SuspendLayout();
			this.tpDrugForms.SuspendLayout();
			this.tpDispoMethods.SuspendLayout();
			this.tpDispoReasons.SuspendLayout();
			this.tpInterventions.SuspendLayout();
			this.tpSideEffects.SuspendLayout();
			this.tpTimes.SuspendLayout();
			this.panel1.SuspendLayout();
			this.tpNotes.SuspendLayout();
			this.tpADLCats.SuspendLayout();
			this.tpPRNReasons.SuspendLayout();
			this.tpPRNResults.SuspendLayout();
			this.tpVitals.SuspendLayout();
			this.tbReceiveMedFlags.SuspendLayout();
			this.tpPpeRequirements.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblTimeName
			// 
			lblTimeName.AutoSize = true;
			lblTimeName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			lblTimeName.Location = new System.Drawing.Point(12, 9);
			lblTimeName.Name = "lblTimeName";
			lblTimeName.Size = new System.Drawing.Size(278, 20);
			lblTimeName.TabIndex = 11;
			lblTimeName.Text = "Manage Time and Text  Shortcuts";
			// 
			// tabStrip
			// 
			this.tabStrip.BackColor = System.Drawing.Color.FromArgb(191, 219, 254);
			this.tabStrip.Controls.Add(this.tiCommonTimes);
			this.tabStrip.Controls.Add(this.tiCommonSchedules);
			this.tabStrip.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabStrip.ForeColor = System.Drawing.Color.Black;
			this.tabStrip.Location = new System.Drawing.Point(0, 40);
			this.tabStrip.Name = "tabStrip";
			this.tabStrip.SelectedPage = this.tiCommonTimes;
			this.tabStrip.Size = new System.Drawing.Size(600, 360);
			this.tabStrip.TabIndex = 10;
			this.tabStrip.Text = "radTabStrip1";
			this.tabStrip.ThemeName = "GalsaNex_Theme";
			// 
			// tiCommonTimes
			// 
			this.tiCommonTimes.BackColor = System.Drawing.Color.White;
			this.tiCommonTimes.Controls.Add(this.commonTimesControl);
			this.tiCommonTimes.Location = new System.Drawing.Point(6, 30);
			this.tiCommonTimes.Name = "tiCommonTimes";
			this.tiCommonTimes.Size = new System.Drawing.Size(615, 417);
			this.tiCommonTimes.Text = "Times";
			// 
			// commonTimesControl
			// 
			this.commonTimesControl.Dock = System.Windows.Forms.DockStyle.Left;
			this.commonTimesControl.Location = new System.Drawing.Point(0, 0);
			this.commonTimesControl.Name = "commonTimesControl";
			this.commonTimesControl.Size = new System.Drawing.Size(477, 417);
			this.commonTimesControl.TabIndex = 3;
			// 
			// tiCommonSchedules
			// 
			this.tiCommonSchedules.BackColor = System.Drawing.Color.White;
			this.tiCommonSchedules.Controls.Add(this.commonSchedulesControl1);
			this.tiCommonSchedules.Location = new System.Drawing.Point(6, 30);
			this.tiCommonSchedules.Name = "tiCommonSchedules";
			this.tiCommonSchedules.Size = new System.Drawing.Size(600, 200);
			this.tiCommonSchedules.Text = "Text/Schedules";
			// 
			// commonSchedulesControl1
			// 
			this.commonSchedulesControl1.Dock = System.Windows.Forms.DockStyle.Left;
			this.commonSchedulesControl1.Location = new System.Drawing.Point(0, 0);
			this.commonSchedulesControl1.Name = "commonSchedulesControl1";
			this.commonSchedulesControl1.Size = new System.Drawing.Size(672, 200);
			this.commonSchedulesControl1.TabIndex = 2;
			// 
			// tpSites
			// 
			this.tpSites.BackColor = System.Drawing.Color.White;
			this.tpSites.Controls.Add(this.bodyLocationControl);
			this.tpSites.Location = new System.Drawing.Point(4, 4);
			this.tpSites.Name = "tpSites";
			this.tpSites.Size = new System.Drawing.Size(600, 400);
			this.tpSites.Text = "Sites";
			this.tpSites.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
			// 
			// bodyLocationControl
			// 
			this.bodyLocationControl.BackColor = System.Drawing.Color.White;
			this.bodyLocationControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bodyLocationControl.ForeColor = System.Drawing.Color.Black;
			this.bodyLocationControl.Location = new System.Drawing.Point(0, 0);
			this.bodyLocationControl.Name = "bodyLocationControl";
			this.bodyLocationControl.Size = new System.Drawing.Size(600, 400);
			this.bodyLocationControl.TabIndex = 0;
			// 
			// tabSettings
			// 
			this.tabSettings.Controls.Add(this.tpCarts);
			this.tabSettings.Controls.Add(this.tpExceptions);
			this.tabSettings.Controls.Add(this.tpSites);
			this.tabSettings.Controls.Add(this.tpSuppliers);
			this.tabSettings.Controls.Add(this.tpDrugForms);
			this.tabSettings.Controls.Add(this.tpDispoMethods);
			this.tabSettings.Controls.Add(this.tpDispoReasons);
			this.tabSettings.Controls.Add(this.tpInterventions);
			this.tabSettings.Controls.Add(this.tpSideEffects);
			this.tabSettings.Controls.Add(this.tpTimes);
			this.tabSettings.Controls.Add(this.tpNotes);
			this.tabSettings.Controls.Add(this.tpADLCats);
			this.tabSettings.Controls.Add(this.tpPRNReasons);
			this.tabSettings.Controls.Add(this.tpPRNResults);
			this.tabSettings.Controls.Add(this.tpVitals);
			this.tabSettings.Controls.Add(this.tbReceiveMedFlags);
			this.tabSettings.Controls.Add(this.tpPpeRequirements);
			this.tabSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabSettings.Location = new System.Drawing.Point(0, 0);
			this.tabSettings.Name = "tabSettings";
			this.tabSettings.SelectedPage = this.tbReceiveMedFlags;
			this.tabSettings.Size = new System.Drawing.Size(1125, 544);
			this.tabSettings.TabIndex = 2;
			this.tabSettings.Text = "radPageView1";
			this.tabSettings.ThemeName = "GalsaNex_Theme";
			// 
			// tpCarts
			// 
			this.tpCarts.Controls.Add(this.cartManagerControl);
			this.tpCarts.Location = new System.Drawing.Point(4, 4);
			this.tpCarts.Name = "tpCarts";
			this.tpCarts.Size = new System.Drawing.Size(600, 400);
			this.tpCarts.Text = "$(Carts)";
			// 
			// cartManagerControl
			// 
			this.cartManagerControl.BackColor = System.Drawing.Color.White;
			this.cartManagerControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cartManagerControl.ForeColor = System.Drawing.Color.Black;
			this.cartManagerControl.Location = new System.Drawing.Point(0, 0);
			this.cartManagerControl.Name = "cartManagerControl";
			this.cartManagerControl.Size = new System.Drawing.Size(600, 400);
			this.cartManagerControl.TabIndex = 0;
			// 
			// tpExceptions
			// 
			this.tpExceptions.Controls.Add(this.customExceptionsControl);
			this.tpExceptions.Location = new System.Drawing.Point(4, 4);
			this.tpExceptions.Name = "tpExceptions";
			this.tpExceptions.Size = new System.Drawing.Size(600, 400);
			this.tpExceptions.Text = "Exceptions";
			// 
			// customExceptionsControl
			// 
			this.customExceptionsControl.BackColor = System.Drawing.Color.White;
			this.customExceptionsControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.customExceptionsControl.ForeColor = System.Drawing.Color.Black;
			this.customExceptionsControl.Location = new System.Drawing.Point(0, 0);
			this.customExceptionsControl.Name = "customExceptionsControl";
			this.customExceptionsControl.Size = new System.Drawing.Size(600, 400);
			this.customExceptionsControl.TabIndex = 0;
			// 
			// tpSuppliers
			// 
			this.tpSuppliers.Controls.Add(this.medicationSupplierControl);
			this.tpSuppliers.Location = new System.Drawing.Point(6, 30);
			this.tpSuppliers.Name = "tpSuppliers";
			this.tpSuppliers.Size = new System.Drawing.Size(1113, 508);
			this.tpSuppliers.Text = "Suppliers";
			// 
			// medicationSupplierControl
			// 
			this.medicationSupplierControl.BackColor = System.Drawing.Color.White;
			this.medicationSupplierControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.medicationSupplierControl.ForeColor = System.Drawing.Color.Black;
			this.medicationSupplierControl.Location = new System.Drawing.Point(0, 0);
			this.medicationSupplierControl.Name = "medicationSupplierControl";
			this.medicationSupplierControl.Size = new System.Drawing.Size(1113, 508);
			this.medicationSupplierControl.TabIndex = 0;
			// 
			// tpDrugForms
			// 
			this.tpDrugForms.Controls.Add(this.unitsOfMeasureControl);
			this.tpDrugForms.Location = new System.Drawing.Point(6, 30);
			this.tpDrugForms.Name = "tpDrugForms";
			this.tpDrugForms.Size = new System.Drawing.Size(1113, 508);
			this.tpDrugForms.Text = "Drug Forms/Units";
			// 
			// unitsOfMeasureControl
			// 
			this.unitsOfMeasureControl.BackColor = System.Drawing.Color.White;
			this.unitsOfMeasureControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.unitsOfMeasureControl.ForeColor = System.Drawing.Color.Black;
			this.unitsOfMeasureControl.Location = new System.Drawing.Point(0, 0);
			this.unitsOfMeasureControl.Name = "unitsOfMeasureControl";
			this.unitsOfMeasureControl.Size = new System.Drawing.Size(1113, 508);
			this.unitsOfMeasureControl.TabIndex = 0;
			// 
			// tpDispoMethods
			// 
			this.tpDispoMethods.Controls.Add(this.medDestructionMethodControl);
			this.tpDispoMethods.Location = new System.Drawing.Point(4, 4);
			this.tpDispoMethods.Name = "tpDispoMethods";
			this.tpDispoMethods.Size = new System.Drawing.Size(600, 400);
			this.tpDispoMethods.Text = "$(Disposition) Methods";
			// 
			// medDestructionMethodControl
			// 
			this.medDestructionMethodControl.BackColor = System.Drawing.Color.White;
			this.medDestructionMethodControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.medDestructionMethodControl.ForeColor = System.Drawing.Color.Black;
			this.medDestructionMethodControl.Location = new System.Drawing.Point(0, 0);
			this.medDestructionMethodControl.Name = "medDestructionMethodControl";
			this.medDestructionMethodControl.Size = new System.Drawing.Size(600, 400);
			this.medDestructionMethodControl.TabIndex = 0;
			// 
			// tpDispoReasons
			// 
			this.tpDispoReasons.Controls.Add(this.medDestructionReasonControl);
			this.tpDispoReasons.Location = new System.Drawing.Point(4, 4);
			this.tpDispoReasons.Name = "tpDispoReasons";
			this.tpDispoReasons.Size = new System.Drawing.Size(600, 400);
			this.tpDispoReasons.Text = "$(Disposition) Reasons";
			// 
			// medDestructionReasonControl
			// 
			this.medDestructionReasonControl.BackColor = System.Drawing.Color.White;
			this.medDestructionReasonControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.medDestructionReasonControl.ForeColor = System.Drawing.Color.Black;
			this.medDestructionReasonControl.Location = new System.Drawing.Point(0, 0);
			this.medDestructionReasonControl.Name = "medDestructionReasonControl";
			this.medDestructionReasonControl.Size = new System.Drawing.Size(600, 400);
			this.medDestructionReasonControl.TabIndex = 0;
			// 
			// tpInterventions
			// 
			this.tpInterventions.Controls.Add(this.interventionsControl);
			this.tpInterventions.Location = new System.Drawing.Point(4, 4);
			this.tpInterventions.Name = "tpInterventions";
			this.tpInterventions.Size = new System.Drawing.Size(600, 400);
			this.tpInterventions.Text = "Interventions";
			// 
			// interventionsControl
			// 
			this.interventionsControl.BackColor = System.Drawing.Color.White;
			this.interventionsControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.interventionsControl.ForeColor = System.Drawing.Color.Black;
			this.interventionsControl.Location = new System.Drawing.Point(0, 0);
			this.interventionsControl.Name = "interventionsControl";
			this.interventionsControl.Size = new System.Drawing.Size(600, 400);
			this.interventionsControl.TabIndex = 0;
			// 
			// tpSideEffects
			// 
			this.tpSideEffects.Controls.Add(this.sideAffectsControl);
			this.tpSideEffects.Location = new System.Drawing.Point(4, 4);
			this.tpSideEffects.Name = "tpSideEffects";
			this.tpSideEffects.Size = new System.Drawing.Size(600, 400);
			this.tpSideEffects.Text = "Side Effects";
			// 
			// sideAffectsControl
			// 
			this.sideAffectsControl.BackColor = System.Drawing.Color.White;
			this.sideAffectsControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.sideAffectsControl.ForeColor = System.Drawing.Color.Black;
			this.sideAffectsControl.Location = new System.Drawing.Point(0, 0);
			this.sideAffectsControl.Name = "sideAffectsControl";
			this.sideAffectsControl.Size = new System.Drawing.Size(600, 400);
			this.sideAffectsControl.TabIndex = 0;
			// 
			// tpTimes
			// 
			this.tpTimes.Controls.Add(this.panel1);
			this.tpTimes.Location = new System.Drawing.Point(4, 4);
			this.tpTimes.Name = "tpTimes";
			this.tpTimes.Size = new System.Drawing.Size(600, 400);
			this.tpTimes.Text = "Times/Schedules";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(lblTimeName);
			this.panel1.Controls.Add(this.tabStrip);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Padding = new System.Windows.Forms.Padding(0, 40, 0, 0);
			this.panel1.Size = new System.Drawing.Size(600, 400);
			this.panel1.TabIndex = 12;
			// 
			// tpNotes
			// 
			this.tpNotes.Controls.Add(this.chartingNotesCategoriesControl1);
			this.tpNotes.Location = new System.Drawing.Point(4, 4);
			this.tpNotes.Name = "tpNotes";
			this.tpNotes.Size = new System.Drawing.Size(600, 400);
			this.tpNotes.Text = "Notes";
			// 
			// chartingNotesCategoriesControl1
			// 
			this.chartingNotesCategoriesControl1.BackColor = System.Drawing.Color.White;
			this.chartingNotesCategoriesControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chartingNotesCategoriesControl1.ForeColor = System.Drawing.Color.Black;
			this.chartingNotesCategoriesControl1.Location = new System.Drawing.Point(0, 0);
			this.chartingNotesCategoriesControl1.Name = "chartingNotesCategoriesControl1";
			this.chartingNotesCategoriesControl1.Size = new System.Drawing.Size(600, 400);
			this.chartingNotesCategoriesControl1.TabIndex = 0;
			// 
			// tpADLCats
			// 
			this.tpADLCats.Controls.Add(this.adlCategoriesControl);
			this.tpADLCats.Location = new System.Drawing.Point(4, 4);
			this.tpADLCats.Name = "tpADLCats";
			this.tpADLCats.Size = new System.Drawing.Size(600, 400);
			this.tpADLCats.Text = "ADL Services";
			// 
			// adlCategoriesControl
			// 
			this.adlCategoriesControl.BackColor = System.Drawing.Color.White;
			this.adlCategoriesControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.adlCategoriesControl.ForeColor = System.Drawing.Color.Black;
			this.adlCategoriesControl.Location = new System.Drawing.Point(0, 0);
			this.adlCategoriesControl.Name = "adlCategoriesControl";
			this.adlCategoriesControl.Size = new System.Drawing.Size(600, 400);
			this.adlCategoriesControl.TabIndex = 0;
			// 
			// tpPRNReasons
			// 
			this.tpPRNReasons.Controls.Add(this.prnReasonsControl);
			this.tpPRNReasons.Location = new System.Drawing.Point(4, 4);
			this.tpPRNReasons.Name = "tpPRNReasons";
			this.tpPRNReasons.Size = new System.Drawing.Size(600, 400);
			this.tpPRNReasons.Text = "PRN Reasons";
			// 
			// prnReasonsControl
			// 
			this.prnReasonsControl.BackColor = System.Drawing.Color.White;
			this.prnReasonsControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.prnReasonsControl.ForeColor = System.Drawing.Color.Black;
			this.prnReasonsControl.Location = new System.Drawing.Point(0, 0);
			this.prnReasonsControl.Name = "prnReasonsControl";
			this.prnReasonsControl.Size = new System.Drawing.Size(600, 400);
			this.prnReasonsControl.TabIndex = 0;
			// 
			// tpPRNResults
			// 
			this.tpPRNResults.Controls.Add(this.prnResultsControl);
			this.tpPRNResults.Location = new System.Drawing.Point(6, 30);
			this.tpPRNResults.Name = "tpPRNResults";
			this.tpPRNResults.Size = new System.Drawing.Size(1113, 508);
			this.tpPRNResults.Text = "PRN Results";
			// 
			// prnResultsControl
			// 
			this.prnResultsControl.BackColor = System.Drawing.Color.White;
			this.prnResultsControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.prnResultsControl.ForeColor = System.Drawing.Color.Black;
			this.prnResultsControl.Location = new System.Drawing.Point(0, 0);
			this.prnResultsControl.Name = "prnResultsControl";
			this.prnResultsControl.Size = new System.Drawing.Size(1113, 508);
			this.prnResultsControl.TabIndex = 0;
			// 
			// tpVitals
			// 
			this.tpVitals.Controls.Add(this.vitalSignsControl1);
			this.tpVitals.Location = new System.Drawing.Point(6, 30);
			this.tpVitals.Name = "tpVitals";
			this.tpVitals.Size = new System.Drawing.Size(1113, 508);
			this.tpVitals.Text = "Vitals";
			// 
			// vitalSignsControl1
			// 
			this.vitalSignsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vitalSignsControl1.Location = new System.Drawing.Point(0, 0);
			this.vitalSignsControl1.Name = "vitalSignsControl1";
			this.vitalSignsControl1.Size = new System.Drawing.Size(1113, 508);
			this.vitalSignsControl1.TabIndex = 0;
			// 
			// tbReceiveMedFlags
			// 
			this.tbReceiveMedFlags.Controls.Add(this.receivedMedFlagsControl);
			this.tbReceiveMedFlags.Location = new System.Drawing.Point(6, 30);
			this.tbReceiveMedFlags.Name = "tbReceiveMedFlags";
			this.tbReceiveMedFlags.Size = new System.Drawing.Size(1113, 508);
			this.tbReceiveMedFlags.Text = "Received Med Flags";
			// 
			// receivedMedFlagsControl
			// 
			this.receivedMedFlagsControl.BackColor = System.Drawing.Color.White;
			this.receivedMedFlagsControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.receivedMedFlagsControl.ForeColor = System.Drawing.Color.Black;
			this.receivedMedFlagsControl.Location = new System.Drawing.Point(0, 0);
			this.receivedMedFlagsControl.Name = "receivedMedFlagsControl";
			this.receivedMedFlagsControl.Size = new System.Drawing.Size(1113, 508);
			this.receivedMedFlagsControl.TabIndex = 0;
			// 
			// tpPpeRequirements
			// 
			this.tpPpeRequirements.Controls.Add(this.ctlRequirementControl);
			this.tpPpeRequirements.ItemSize = new System.Drawing.SizeF(107F, 28F);
			this.tpPpeRequirements.Location = new System.Drawing.Point(10, 37);
			this.tpPpeRequirements.Name = "tpPpeRequirements";
			this.tpPpeRequirements.Size = new System.Drawing.Size(1104, 496);
			this.tpPpeRequirements.Text = "PPE Requirements";
			// 
			// ctlRequirementControl
			// 
			this.ctlRequirementControl.BackColor = System.Drawing.Color.White;
			this.ctlRequirementControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlRequirementControl.ForeColor = System.Drawing.Color.Black;
			this.ctlRequirementControl.Location = new System.Drawing.Point(0, 0);
			this.ctlRequirementControl.Name = "ctlRequirementControl";
			this.ctlRequirementControl.Size = new System.Drawing.Size(1104, 496);
			this.ctlRequirementControl.TabIndex = 0;
			// 
			// DropDownMenusSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabSettings);
			this.Name = "DropDownMenusSettings";
			this.Size = new System.Drawing.Size(1125, 544);
			((System.ComponentModel.ISupportInitialize)(this.tabStrip)).EndInit();
			this.tabStrip.ResumeLayout(false);
			this.tiCommonTimes.ResumeLayout(false);
			this.tiCommonSchedules.ResumeLayout(false);
			this.tpSites.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tabSettings)).EndInit();
			this.tabSettings.ResumeLayout(false);
			this.tpCarts.ResumeLayout(false);
			this.tpExceptions.ResumeLayout(false);
			this.tpSuppliers.ResumeLayout(false);
			this.tpDrugForms.ResumeLayout(false);
			this.tpDispoMethods.ResumeLayout(false);
			this.tpDispoReasons.ResumeLayout(false);
			this.tpInterventions.ResumeLayout(false);
			this.tpSideEffects.ResumeLayout(false);
			this.tpTimes.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.tpNotes.ResumeLayout(false);
			this.tpADLCats.ResumeLayout(false);
			this.tpPRNReasons.ResumeLayout(false);
			this.tpPRNResults.ResumeLayout(false);
			this.tpVitals.ResumeLayout(false);
			this.tbReceiveMedFlags.ResumeLayout(false);
			this.tpPpeRequirements.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private Telerik.WinControls.UI.RadPageViewPage tpSites;
		private UnitsOfMeasureControl unitsOfMeasureControl;
		private CartManagerControl cartManagerControl;
		private CustomExceptionsControl customExceptionsControl;
		private MedDestructionReasonControl medDestructionReasonControl;
		private MedDestructionMethodControl medDestructionMethodControl;
		private BodyLocationControl bodyLocationControl;
		private MedicationSupplierControl medicationSupplierControl;
		private InterventionsControl interventionsControl;
		private SideAffectsControl sideAffectsControl;
		private Telerik.WinControls.UI.RadPageView tabStrip;
		private Telerik.WinControls.UI.RadPageViewPage tiCommonTimes;
		private Telerik.WinControls.UI.RadPageViewPage tiCommonSchedules;
		private DortaRex.GalsaNex.Controls.MedPass.Configuration.CommonTimesControl commonTimesControl;
		private DortaRex.GalsaNex.Controls.MedPass.Configuration.CommonSchedulesControl commonSchedulesControl1;
		private ChartingNotesCategoriesControl chartingNotesCategoriesControl1;
		private DortaRex.GalsaNex.UserControls.Controls.ADLCategoriesControl adlCategoriesControl;
		private PRNResultsControl prnResultsControl;
		private PRNReasonsControl prnReasonsControl;
		private DortaRex.GalsaNex.Controls.Themes.GalsaNex_Theme galsaNex_Theme1;
		private Telerik.WinControls.UI.RadPageView tabSettings;
		private Telerik.WinControls.UI.RadPageViewPage tpCarts;
		private Telerik.WinControls.UI.RadPageViewPage tpExceptions;
		private Telerik.WinControls.UI.RadPageViewPage tpSuppliers;
		private Telerik.WinControls.UI.RadPageViewPage tpDrugForms;
		private Telerik.WinControls.UI.RadPageViewPage tpDispoMethods;
		private Telerik.WinControls.UI.RadPageViewPage tpDispoReasons;
		private Telerik.WinControls.UI.RadPageViewPage tpInterventions;
		private Telerik.WinControls.UI.RadPageViewPage tpSideEffects;
		private Telerik.WinControls.UI.RadPageViewPage tpTimes;
		private Telerik.WinControls.UI.RadPageViewPage tpNotes;
		private Telerik.WinControls.UI.RadPageViewPage tpADLCats;
		private Telerik.WinControls.UI.RadPageViewPage tpPRNReasons;
		private Telerik.WinControls.UI.RadPageViewPage tpPRNResults;
		private System.Windows.Forms.Panel panel1;
		private Telerik.WinControls.UI.RadPageViewPage tpVitals;
		private DortaRex.GalsaNex.Controls.MedPass.Configuration.VitalSignsControl vitalSignsControl1;
		private DortaRex.GalsaNex.Controls.Util.FeatureGUI featureGUI1;
		private Telerik.WinControls.UI.RadPageViewPage tbReceiveMedFlags;
		private ReceivedMedFlagsControl receivedMedFlagsControl;
		private Telerik.WinControls.UI.RadPageViewPage tpPpeRequirements;
		private PpeRequirementControl ctlRequirementControl;
	}
}
