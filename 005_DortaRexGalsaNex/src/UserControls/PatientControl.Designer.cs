namespace DortaRex.GalsaNex.UserControls
{
  partial class PatientControl
    {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #region Component Designer generated code
    private Telerik.WinControls.UI.RadPanel PatientPanelBar;
    private Telerik.WinControls.UI.RadPageView PatientTabStrip;
    private Telerik.WinControls.UI.RadButton NewPatientButtion;
    private Telerik.WinControls.UI.RadPageViewPage tabProfile;
    private Telerik.WinControls.UI.RadPageViewPage tabTreatments;
    private DortaRex.GalsaNex.Controls.PatientProfile patientProfile;
    private global::DortaRex.GalsaNex.Controls.OrderMgmt.PatientTreatmentsControl patientTreatmentsControl1;
    private Telerik.WinControls.UI.RadPageViewPage tabTasks;
    private Telerik.WinControls.UI.RadPageViewPage tabLabs;
    private Telerik.WinControls.UI.RadPageViewPage tabWounds;
    private System.Windows.Forms.SplitContainer splitMain;
    private Telerik.WinControls.UI.RadPageViewPage tabStandingOrders;
    private Telerik.WinControls.UI.RadTextBox radTextBox1;
    private System.Windows.Forms.ImageList imlMain;
    private Telerik.WinControls.UI.RadPageView tabStripPatientProfile;
    private Telerik.WinControls.UI.RadPageViewPage tabItemProfile;
    private Telerik.WinControls.UI.RadPageViewPage tabItemInfo;
    private Telerik.WinControls.UI.RadPageViewPage tabItemContacts;
    private global::DortaRex.GalsaNex.Controls.FaceSheet.Profile.ContactsTab contactsTab;
    private global::DortaRex.GalsaNex.Controls.FaceSheet.Profile.InfoTab infoTab;
    private global::DortaRex.GalsaNex.Controls.PatientsControl patientsControl;
    private Telerik.WinControls.UI.RadPageViewPage tabADLs;
    private global::DortaRex.GalsaNex.Controls.Util.FeatureGUI featureGUI1;
    private Telerik.WinControls.UI.RadPageViewPage tabChartNotes;
    private System.Windows.Forms.Label _lblResidentTitle;
    private System.Windows.Forms.Label lblPatientName;
    private Telerik.WinControls.UI.RadPageViewPage tabItemVitals;
    private global::DortaRex.GalsaNex.Controls.PatientVitals patientVitals1;
    private Telerik.WinControls.UI.RadPageViewPage tabDocuments;
    private global::DortaRex.GalsaNex.Controls.OrderMgmt.DocumentAttachmentsControl documentAttachmentsControl1;
    private Telerik.WinControls.UI.RadPageViewPage tabBowelHealth;
    private global::DortaRex.GalsaNex.Controls.PatientBowelHealthControl ctlPatientBowelHealthControl;
    private global::DortaRex.GalsaNex.Controls.PatientIntakeOutputControl ctlPatientIntakeOutputControl;
    private Telerik.WinControls.UI.RadPageView tabViewLab;
    private Telerik.WinControls.UI.RadPageViewPage pageLabOrders;
    private Telerik.WinControls.UI.RadPageViewPage pgvLabHistory;
    private global::DortaRex.GalsaNex.Controls.OrderMgmt.LabHistoryControl ctlLabHistory;
    private System.Windows.Forms.PictureBox imgOof;
    private System.Windows.Forms.FlowLayoutPanel pnlPatientInfo;
    private Telerik.WinControls.UI.RadPageViewPage tabIntakeOutput;

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PatientControl));
      this.PatientTabStrip = new Telerik.WinControls.UI.RadPageView();
      this.tabProfile = new Telerik.WinControls.UI.RadPageViewPage();
      this.tabStripPatientProfile = new Telerik.WinControls.UI.RadPageView();
      this.tabItemProfile = new Telerik.WinControls.UI.RadPageViewPage();
      this.tabItemVitals = new Telerik.WinControls.UI.RadPageViewPage();
      this.tabItemInfo = new Telerik.WinControls.UI.RadPageViewPage();
      this.tabItemContacts = new Telerik.WinControls.UI.RadPageViewPage();
      this.tabDocuments = new Telerik.WinControls.UI.RadPageViewPage();
      this.tabBowelHealth = new Telerik.WinControls.UI.RadPageViewPage();
      this.tabTreatments = new Telerik.WinControls.UI.RadPageViewPage();
      this.tabStandingOrders = new Telerik.WinControls.UI.RadPageViewPage();
      this.tabADLs = new Telerik.WinControls.UI.RadPageViewPage();
      this.tabTasks = new Telerik.WinControls.UI.RadPageViewPage();
      this.tabChartNotes = new Telerik.WinControls.UI.RadPageViewPage();
      this.tabLabs = new Telerik.WinControls.UI.RadPageViewPage();
      this.tabViewLab = new Telerik.WinControls.UI.RadPageView();
      this.tabWounds = new Telerik.WinControls.UI.RadPageViewPage();
      this.pageLabOrders = new Telerik.WinControls.UI.RadPageViewPage();
      this.pgvLabHistory = new Telerik.WinControls.UI.RadPageViewPage();
      this.PatientPanelBar = new Telerik.WinControls.UI.RadPanel();
      this._lblResidentTitle = new System.Windows.Forms.Label();
      this.NewPatientButtion = new Telerik.WinControls.UI.RadButton();
      this.imlMain = new System.Windows.Forms.ImageList(this.components);
      this.splitMain = new System.Windows.Forms.SplitContainer();
      this.lblPatientName = new System.Windows.Forms.Label();
      this.radTextBox1 = new Telerik.WinControls.UI.RadTextBox();
      this.patientsControl = new DortaRex.GalsaNex.Controls.PatientsControl();
      this.patientProfile = new DortaRex.GalsaNex.Controls.PatientProfile();
      this.patientVitals1 = new DortaRex.GalsaNex.Controls.PatientVitals();
      this.infoTab = new DortaRex.GalsaNex.Controls.FaceSheet.Profile.InfoTab();
      this.contactsTab = new DortaRex.GalsaNex.Controls.FaceSheet.Profile.ContactsTab();
      this.documentAttachmentsControl1 = new DortaRex.GalsaNex.Controls.OrderMgmt.DocumentAttachmentsControl();
      this.patientTreatmentsControl1 = new DortaRex.GalsaNex.Controls.OrderMgmt.PatientTreatmentsControl();
      this.imgOof = new System.Windows.Forms.PictureBox();
      this.featureGUI1 = new DortaRex.GalsaNex.Controls.Util.FeatureGUI(this.components);
      this.tabIntakeOutput = new Telerik.WinControls.UI.RadPageViewPage();
      this.ctlPatientBowelHealthControl = new DortaRex.GalsaNex.Controls.PatientBowelHealthControl();
      this.ctlPatientIntakeOutputControl = new DortaRex.GalsaNex.Controls.PatientIntakeOutputControl();
      this.ctlLabHistory = new DortaRex.GalsaNex.Controls.OrderMgmt.LabHistoryControl();
      this.pnlPatientInfo = new System.Windows.Forms.FlowLayoutPanel();
      this.radPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.PatientTabStrip)).BeginInit();
      this.PatientTabStrip.SuspendLayout();
      this.tabProfile.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tabStripPatientProfile)).BeginInit();
      this.tabStripPatientProfile.SuspendLayout();
      this.tabItemProfile.SuspendLayout();
      this.tabItemVitals.SuspendLayout();
      this.tabItemInfo.SuspendLayout();
      this.tabItemContacts.SuspendLayout();
      this.tabDocuments.SuspendLayout();
      this.tabTreatments.SuspendLayout();
      this.tabBowelHealth.SuspendLayout();    
      this.tabStandingOrders.SuspendLayout();
      this.tabADLs.SuspendLayout();
      this.tabTasks.SuspendLayout();
      this.tabChartNotes.SuspendLayout();
      this.tabLabs.SuspendLayout();
      this.tabWounds.SuspendLayout();
      this.pnlPatientInfo.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tabViewLab)).BeginInit();
      this.tabViewLab.SuspendLayout();
      this.pageLabOrders.SuspendLayout();
      this.pgvLabHistory.SuspendLayout();      
      ((System.ComponentModel.ISupportInitialize)(this.imgOof)).BeginInit();      
      ((System.ComponentModel.ISupportInitialize)(this.PatientPanelBar)).BeginInit();
      this.PatientPanelBar.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.NewPatientButtion)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.splitMain)).BeginInit();
      this.splitMain.Panel1.SuspendLayout();
      this.splitMain.Panel2.SuspendLayout();
      this.splitMain.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.radTextBox1)).BeginInit();      
      this.SuspendLayout();      
      // 
      // radPanel1
      // 
      this.radPanel1.Controls.Add(this.splitMain);
      this.radPanel1.Padding = new System.Windows.Forms.Padding(4);
      this.radPanel1.Size = new System.Drawing.Size(1017, 612);
      // 
      // PatientTabStrip
      // 
      this.PatientTabStrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(254)))));
      this.PatientTabStrip.Controls.Add(this.tabProfile);
      this.PatientTabStrip.Controls.Add(this.tabTreatments);
      this.PatientTabStrip.Controls.Add(this.tabStandingOrders);
      this.PatientTabStrip.Controls.Add(this.tabADLs);
      this.PatientTabStrip.Controls.Add(this.tabTasks);
      this.PatientTabStrip.Controls.Add(this.tabChartNotes);
      this.PatientTabStrip.Controls.Add(this.tabLabs);
      this.PatientTabStrip.Controls.Add(this.tabWounds);
      this.PatientTabStrip.Dock = System.Windows.Forms.DockStyle.Fill;
      this.PatientTabStrip.ForeColor = System.Drawing.Color.Black;
      this.PatientTabStrip.Location = new System.Drawing.Point(0, 0);
      this.PatientTabStrip.Name = "PatientTabStrip";
      this.PatientTabStrip.SelectedPage = this.tabTreatments;
      this.PatientTabStrip.Size = new System.Drawing.Size(730, 604);
      this.PatientTabStrip.TabIndex = 0;
      this.PatientTabStrip.Text = "radTabStrip1";
      this.PatientTabStrip.ThemeName = "GalsaNex_Theme";
      this.PatientTabStrip.SelectedPageChanged += new System.EventHandler(this.PatientTabStripTabSelected);
      // 
      // tabProfile
      // 
      this.tabProfile.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.tabProfile.Controls.Add(this.tabStripPatientProfile);
      this.tabProfile.ForeColor = System.Drawing.Color.Black;
      this.tabProfile.ItemSize = new System.Drawing.SizeF(44F, 24F);
      this.tabProfile.Location = new System.Drawing.Point(10, 37);
      this.tabProfile.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
      this.tabProfile.Name = "tabProfile";
      this.tabProfile.Size = new System.Drawing.Size(709, 556);
      this.tabProfile.Text = "Profile";
      // 
      // tabStripPatientProfile
      // 
      this.tabStripPatientProfile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
      this.tabStripPatientProfile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(254)))));
      this.tabStripPatientProfile.Controls.Add(this.tabItemProfile);
      this.tabStripPatientProfile.Controls.Add(this.tabItemVitals);
      this.tabStripPatientProfile.Controls.Add(this.tabItemInfo);
      this.tabStripPatientProfile.Controls.Add(this.tabItemContacts);
      this.tabStripPatientProfile.Controls.Add(this.tabDocuments);
      this.tabStripPatientProfile.Controls.Add(this.tabBowelHealth);      
      this.tabStripPatientProfile.Controls.Add(this.tabIntakeOutput);
      this.tabStripPatientProfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
      this.tabStripPatientProfile.ForeColor = System.Drawing.Color.Black;
      this.tabStripPatientProfile.Location = new System.Drawing.Point(0, 1);
      this.tabStripPatientProfile.Name = "tabStripPatientProfile";
      this.tabStripPatientProfile.SelectedPage = this.tabItemProfile;
      this.tabStripPatientProfile.Size = new System.Drawing.Size(709, 555);
      this.tabStripPatientProfile.TabIndex = 0;
      this.tabStripPatientProfile.Text = "Documents";
      this.tabStripPatientProfile.ThemeName = "GalsaNex_Theme";
      this.tabStripPatientProfile.SelectedPageChanged += new System.EventHandler(this.TabStripPatientProfileTabSelected);
      ((Telerik.WinControls.UI.RadPageViewStripElement)(this.tabStripPatientProfile.GetChildAt(0))).StripButtons = Telerik.WinControls.UI.StripViewButtons.All;
      ((Telerik.WinControls.UI.RadPageViewStripElement)(this.tabStripPatientProfile.GetChildAt(0))).ItemAlignment = Telerik.WinControls.UI.StripViewItemAlignment.Near;
      ((Telerik.WinControls.UI.RadPageViewStripElement)(this.tabStripPatientProfile.GetChildAt(0))).ItemFitMode = Telerik.WinControls.UI.StripViewItemFitMode.None;
      ((Telerik.WinControls.UI.RadPageViewStripElement)(this.tabStripPatientProfile.GetChildAt(0))).StripAlignment = Telerik.WinControls.UI.StripViewAlignment.Left;
      ((Telerik.WinControls.UI.RadPageViewStripElement)(this.tabStripPatientProfile.GetChildAt(0))).ItemContentOrientation = Telerik.WinControls.UI.PageViewContentOrientation.Vertical90;
      // 
      // tabItemProfile
      // 
      this.tabItemProfile.BackColor = System.Drawing.Color.White;
      this.tabItemProfile.Controls.Add(this.patientProfile);
      this.tabItemProfile.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.tabItemProfile.ForeColor = System.Drawing.Color.Black;
      this.tabItemProfile.ItemSize = new System.Drawing.SizeF(23F, 49F);
      this.tabItemProfile.Location = new System.Drawing.Point(10, 10);
      this.tabItemProfile.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
      this.tabItemProfile.Name = "tabItemProfile";
      this.tabItemProfile.Size = new System.Drawing.Size(666, 534);
      this.tabItemProfile.Text = "Profile";
      // 
      // tabItemVitals
      // 
      this.tabItemVitals.Controls.Add(this.patientVitals1);
      this.tabItemVitals.ItemSize = new System.Drawing.SizeF(23F, 44F);
      this.tabItemVitals.Location = new System.Drawing.Point(10, 10);
      this.tabItemVitals.Name = "tabItemVitals";
      this.tabItemVitals.Size = new System.Drawing.Size(620, 534);
      this.tabItemVitals.Text = "Vitals";
      // 
      // tabItemInfo
      // 
      this.tabItemInfo.BackColor = System.Drawing.Color.Transparent;
      this.tabItemInfo.Controls.Add(this.infoTab);
      this.tabItemInfo.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.tabItemInfo.ForeColor = System.Drawing.Color.Black;
      this.tabItemInfo.ItemSize = new System.Drawing.SizeF(23F, 34F);
      this.tabItemInfo.Location = new System.Drawing.Point(10, 10);
      this.tabItemInfo.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
      this.tabItemInfo.Name = "tabItemInfo";
      this.tabItemInfo.Size = new System.Drawing.Size(620, 534);
      this.tabItemInfo.Text = "Info";
      // 
      // tabItemContacts
      // 
      this.tabItemContacts.BackColor = System.Drawing.Color.Transparent;
      this.tabItemContacts.Controls.Add(this.contactsTab);
      this.tabItemContacts.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.tabItemContacts.ForeColor = System.Drawing.Color.Black;
      this.tabItemContacts.ItemSize = new System.Drawing.SizeF(23F, 63F);
      this.tabItemContacts.Location = new System.Drawing.Point(10, 10);
      this.tabItemContacts.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
      this.tabItemContacts.Name = "tabItemContacts";
      this.tabItemContacts.Size = new System.Drawing.Size(620, 534);
      this.tabItemContacts.Text = "Contacts";
      // 
      // tabDocuments
      // 
      this.tabDocuments.Controls.Add(this.documentAttachmentsControl1);
      this.tabDocuments.ItemSize = new System.Drawing.SizeF(23F, 77F);
      this.tabDocuments.Location = new System.Drawing.Point(10, 10);
      this.tabDocuments.Margin = new System.Windows.Forms.Padding(0);
      this.tabDocuments.Name = "tabDocuments";
      this.tabDocuments.Size = new System.Drawing.Size(620, 534);
      this.tabDocuments.Text = "Documents";
      // 
      // tabBowelHealth
      // 
      this.tabBowelHealth.Controls.Add(this.ctlPatientBowelHealthControl);
      this.tabBowelHealth.ItemSize = new System.Drawing.SizeF(27F, 85F);
      this.tabBowelHealth.Location = new System.Drawing.Point(10, 10);
      this.tabBowelHealth.Name = "tabBowelHealth";
      this.tabBowelHealth.Size = new System.Drawing.Size(662, 534);
      this.tabBowelHealth.Text = "Bowel Health";
      // 
      // ctlPatientBowelHealthControl
      // 
      this.ctlPatientBowelHealthControl.AutoScroll = true;
      this.ctlPatientBowelHealthControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ctlPatientBowelHealthControl.Location = new System.Drawing.Point(0, 0);
      this.ctlPatientBowelHealthControl.Name = "ctlPatientBowelHealthControl";
      this.ctlPatientBowelHealthControl.RaiseDataChangedEvents = false;
      this.ctlPatientBowelHealthControl.Size = new System.Drawing.Size(662, 534);
      this.ctlPatientBowelHealthControl.TabIndex = 0;
      // 
      // tabIntakeOutput
      // 
      this.tabIntakeOutput.Controls.Add(this.ctlPatientIntakeOutputControl);
      this.tabIntakeOutput.ItemSize = new System.Drawing.SizeF(27F, 94F);
      this.tabIntakeOutput.Location = new System.Drawing.Point(10, 10);
      this.tabIntakeOutput.Name = "tabIntakeOutput";
      this.tabIntakeOutput.Size = new System.Drawing.Size(662, 534);
      this.tabIntakeOutput.Text = "Intake/Output";      
      // 
      // ctlPatientIntakeOutputControl
      // 
      this.ctlPatientIntakeOutputControl.AutoScroll = true;
      this.ctlPatientIntakeOutputControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ctlPatientIntakeOutputControl.Location = new System.Drawing.Point(0, 0);
      this.ctlPatientIntakeOutputControl.Name = "ctlPatientIntakeOutputControl";
      this.ctlPatientIntakeOutputControl.RaiseDataChangedEvents = false;
      this.ctlPatientIntakeOutputControl.Size = new System.Drawing.Size(662, 534);
      this.ctlPatientIntakeOutputControl.TabIndex = 0;
      // 
      // tabTreatments
      // 
      this.tabTreatments.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.tabTreatments.Controls.Add(this.patientTreatmentsControl1);
      this.tabTreatments.ForeColor = System.Drawing.Color.Black;
      this.tabTreatments.ItemSize = new System.Drawing.SizeF(46F, 24F);
      this.tabTreatments.Location = new System.Drawing.Point(10, 33);
      this.tabTreatments.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
      this.tabTreatments.Name = "tabTreatments";
      this.tabTreatments.Size = new System.Drawing.Size(709, 560);
      this.tabTreatments.Text = "Orders";
      // 
      // tabStandingOrders
      // 
      this.tabStandingOrders.BackColor = System.Drawing.Color.White;
      this.tabStandingOrders.ForeColor = System.Drawing.Color.Black;
      this.tabStandingOrders.ItemSize = new System.Drawing.SizeF(69F, 24F);
      this.tabStandingOrders.Location = new System.Drawing.Point(6, 32);
      this.tabStandingOrders.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
      this.tabStandingOrders.Name = "tabStandingOrders";
      this.tabStandingOrders.Size = new System.Drawing.Size(629, 566);
      this.tabStandingOrders.Text = "Info Orders";
      // 
      // tabADLs
      // 
      this.tabADLs.BackColor = System.Drawing.Color.White;
      this.tabADLs.ItemSize = new System.Drawing.SizeF(38F, 24F);
      this.tabADLs.Location = new System.Drawing.Point(6, 30);
      this.tabADLs.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
      this.tabADLs.Name = "tabADLs";
      this.tabADLs.Size = new System.Drawing.Size(676, 568);
      this.tabADLs.Text = "ADLs";
      // 
      // tabTasks
      // 
      this.tabTasks.BackColor = System.Drawing.Color.Transparent;
      this.tabTasks.ForeColor = System.Drawing.Color.Black;
      this.tabTasks.ItemSize = new System.Drawing.SizeF(39F, 24F);
      this.tabTasks.Location = new System.Drawing.Point(6, 30);
      this.tabTasks.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
      this.tabTasks.Name = "tabTasks";
      this.tabTasks.Size = new System.Drawing.Size(676, 568);
      this.tabTasks.Text = "Tasks";
      // 
      // tabChartNotes
      // 
      this.tabChartNotes.BackColor = System.Drawing.Color.White;
      this.tabChartNotes.ItemSize = new System.Drawing.SizeF(72F, 24F);
      this.tabChartNotes.Location = new System.Drawing.Point(6, 30);
      this.tabChartNotes.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
      this.tabChartNotes.Name = "tabChartNotes";
      this.tabChartNotes.Size = new System.Drawing.Size(676, 568);
      this.tabChartNotes.Text = "Chart Notes";
      // 
      // tabLabs
      // 
      this.tabLabs.BackColor = System.Drawing.Color.Transparent;
      this.tabLabs.Controls.Add(this.tabViewLab);
      this.tabLabs.ForeColor = System.Drawing.Color.Black;
      this.tabLabs.ItemSize = new System.Drawing.SizeF(39F, 28F);
      this.tabLabs.Location = new System.Drawing.Point(10, 37);
      this.tabLabs.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
      this.tabLabs.Name = "tabLabs";
      this.tabLabs.Size = new System.Drawing.Size(709, 556);
      this.tabLabs.Text = "Labs";
      // 
      // tabViewLab
      // 
      this.tabViewLab.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(254)))));
      this.tabViewLab.Controls.Add(this.pageLabOrders);
      this.tabViewLab.Controls.Add(this.pgvLabHistory);
      this.tabViewLab.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabViewLab.ForeColor = System.Drawing.Color.Black;
      this.tabViewLab.Location = new System.Drawing.Point(0, 0);
      this.tabViewLab.Name = "tabViewLab";
      this.tabViewLab.SelectedPage = this.pageLabOrders;
      this.tabViewLab.Size = new System.Drawing.Size(709, 556);
      this.tabViewLab.TabIndex = 1;
      this.tabViewLab.ThemeName = "GalsaNex_Theme";
      this.tabViewLab.SelectedPageChanged += new System.EventHandler(this.tabViewLab_SelectedPageChanged);
      // 
      // tabWounds
      // 
      this.tabWounds.BackColor = System.Drawing.Color.Transparent;
      this.tabWounds.ForeColor = System.Drawing.Color.Black;
      this.tabWounds.ItemSize = new System.Drawing.SizeF(39F, 28F);
      this.tabWounds.Location = new System.Drawing.Point(10, 37);
      this.tabWounds.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
      this.tabWounds.Name = "tabWounds";
      this.tabWounds.Size = new System.Drawing.Size(709, 556);
      this.tabWounds.Text = "Wounds";
      // 
      // pageLabOrders
      // 
      this.pageLabOrders.BackColor = System.Drawing.Color.Transparent;
      this.pageLabOrders.ForeColor = System.Drawing.Color.Black;
      this.pageLabOrders.ItemSize = new System.Drawing.SizeF(71F, 28F);
      this.pageLabOrders.Location = new System.Drawing.Point(10, 37);
      this.pageLabOrders.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
      this.pageLabOrders.Name = "pageLabOrders";
      this.pageLabOrders.Size = new System.Drawing.Size(688, 508);
      this.pageLabOrders.Text = "Lab Orders";      
      // 
      // pgvLabHistory
      // 
      this.pgvLabHistory.Controls.Add(this.ctlLabHistory);
      this.pgvLabHistory.ItemSize = new System.Drawing.SizeF(52F, 28F);
      this.pgvLabHistory.Location = new System.Drawing.Point(10, 37);
      this.pgvLabHistory.Name = "pgvLabHistory";
      this.pgvLabHistory.Size = new System.Drawing.Size(688, 508);
      this.pgvLabHistory.Text = "Results";      
      // 
      // pnlPatientInfo
      // 
      this.pnlPatientInfo.AutoSize = true;
      this.pnlPatientInfo.BackgroundImage = global::DortaRex.GalsaNex.Properties.Resources.header_gradient_long;
      this.pnlPatientInfo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.pnlPatientInfo.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
      this.pnlPatientInfo.WrapContents = false;
      this.pnlPatientInfo.Location = new System.Drawing.Point(732, 0);
      this.pnlPatientInfo.Size = new System.Drawing.Size(0, 25);
      this.pnlPatientInfo.Anchor = (System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
      this.pnlPatientInfo.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
      this.pnlPatientInfo.Name = "pnlPatientInfo";
      this.pnlPatientInfo.Controls.Add(this.lblPatientName);
      this.pnlPatientInfo.Controls.Add(this.imgOof);      
      // 
      // imgOof
      // 
      this.imgOof.AutoSize = true;
      this.imgOof.Image = ((System.Drawing.Image)(global::DortaRex.GalsaNex.Properties.Resources.oof));
      this.imgOof.Location = new System.Drawing.Point(0, 2);
      this.imgOof.Name = "imgOof";
      this.imgOof.Size = new System.Drawing.Size(47, 13);
      this.imgOof.BackColor = System.Drawing.Color.Transparent;
      this.imgOof.TabIndex = 0;
      this.imgOof.TabStop = false;
      this.imgOof.Visible = false;
      // 
      // PatientPanelBar
      // 
      this.PatientPanelBar.Controls.Add(this._lblResidentTitle);
      this.PatientPanelBar.Controls.Add(this.NewPatientButtion);
      this.PatientPanelBar.Controls.Add(this.patientsControl);
      this.PatientPanelBar.Dock = System.Windows.Forms.DockStyle.Fill;
      this.PatientPanelBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.PatientPanelBar.ForeColor = System.Drawing.Color.Black;
      this.PatientPanelBar.Location = new System.Drawing.Point(0, 0);
      this.PatientPanelBar.Name = "PatientPanelBar";
      this.PatientPanelBar.Size = new System.Drawing.Size(273, 604);
      this.PatientPanelBar.TabIndex = 1;
      this.PatientPanelBar.Text = "radPanelBar1";
      this.PatientPanelBar.SizeChanged += new System.EventHandler(this.PatientPanelBarSizeChanged);
      this.PatientPanelBar.Click += new System.EventHandler(this.PatientPanelBarClick);
      // 
      // _lblResidentTitle
      // 
      this._lblResidentTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
      this._lblResidentTitle.Dock = System.Windows.Forms.DockStyle.Top;
      this._lblResidentTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this._lblResidentTitle.Location = new System.Drawing.Point(0, 0);
      this._lblResidentTitle.Name = "_lblResidentTitle";
      this._lblResidentTitle.Size = new System.Drawing.Size(273, 23);
      this._lblResidentTitle.TabIndex = 4;
      this._lblResidentTitle.Text = "Residents";
      this._lblResidentTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // NewPatientButtion
      // 
      this.NewPatientButtion.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
      this.NewPatientButtion.ForeColor = System.Drawing.Color.Black;
      this.NewPatientButtion.Location = new System.Drawing.Point(146, 573);
      this.NewPatientButtion.Name = "NewPatientButtion";
      this.NewPatientButtion.Size = new System.Drawing.Size(117, 24);
      this.NewPatientButtion.TabIndex = 1;
      this.NewPatientButtion.Text = "New Resident";
      this.NewPatientButtion.Click += new System.EventHandler(this.NewPatientButtionClick);
      // 
      // imlMain
      // 
      this.imlMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlMain.ImageStream")));
      this.imlMain.TransparentColor = System.Drawing.Color.Transparent;
      this.imlMain.Images.SetKeyName(0, "Flag.png");
      this.imlMain.Images.SetKeyName(1, "new_smallicon.png");
      this.imlMain.Images.SetKeyName(2, "GreenFlag.png");
      // 
      // splitMain
      // 
      this.splitMain.BackColor = System.Drawing.Color.Transparent;
      this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitMain.Location = new System.Drawing.Point(4, 4);
      this.splitMain.Name = "splitMain";
      // 
      // splitMain.Panel1
      // 
      this.splitMain.Panel1.Controls.Add(this.PatientPanelBar);
      // 
      // splitMain.Panel2
      // 
      this.splitMain.Panel2.Controls.Add(this.pnlPatientInfo);
      this.splitMain.Panel2.Controls.Add(this.PatientTabStrip);
      this.splitMain.Size = new System.Drawing.Size(1009, 604);
      this.splitMain.SplitterDistance = 273;
      this.splitMain.SplitterWidth = 6;
      this.splitMain.TabIndex = 2;      
      // 
      // lblPatientName
      // 
      this.lblPatientName.AutoSize = true;
      this.lblPatientName.BackColor = System.Drawing.Color.Transparent;
      this.lblPatientName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.lblPatientName.Location = new System.Drawing.Point(0, 2);
      this.lblPatientName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
      this.lblPatientName.Image = ((System.Drawing.Image)(global::DortaRex.GalsaNex.Properties.Resources.header_gradient_long));
      this.lblPatientName.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft ;
      this.lblPatientName.Location = new System.Drawing.Point(440, 0);
      this.lblPatientName.Margin = new System.Windows.Forms.Padding(0);      
      this.lblPatientName.Name = "lblPatientName";
      this.lblPatientName.Size = new System.Drawing.Size(100, 23);
      this.lblPatientName.TabIndex = 7;
      this.lblPatientName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // radTextBox1
      // 
      this.radTextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(254)))));
      this.radTextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.radTextBox1.ForeColor = System.Drawing.Color.Black;
      this.radTextBox1.Location = new System.Drawing.Point(437, 0);
      this.radTextBox1.Margin = new System.Windows.Forms.Padding(0);
      this.radTextBox1.Name = "radTextBox1";
      this.radTextBox1.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
      this.radTextBox1.ReadOnly = true;
      this.radTextBox1.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
      this.radTextBox1.Size = new System.Drawing.Size(199, 0);
      this.radTextBox1.TabIndex = 3;
      this.radTextBox1.TabStop = false;
      this.radTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.radTextBox1.WordWrap = false;
      // 
      // patientsControl
      // 
      this.patientsControl.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right);
      this.patientsControl.FilterByRight = global::GalsaNex.Security.SecurityRight.ViewResidents;
      this.patientsControl.IgnoreKeystrokes = false;
      this.patientsControl.Location = new System.Drawing.Point(2, 26);
      this.patientsControl.Name = "patientsControl";
      this.patientsControl.Size = new System.Drawing.Size(269, 571);
      this.patientsControl.TabIndex = 2;
      this.patientsControl.UseImages = true;
      this.patientsControl.OnPatientChanged += new DortaRex.GalsaNex.Controls.PatientsControl.PatientChanged(this.patientsControl_OnPatientChanged);
      this.patientsControl.OnBeforePatientChange += new DortaRex.GalsaNex.Controls.PatientsControl.BeforePatientChange(this.patientsControl_OnBeforePatientChange);
      this.patientsControl.OnPatientsCountChanged += new DortaRex.GalsaNex.Controls.PatientsControl.PatientsCountChanged(this.patientsControl_OnPatientsCountChanged);
      // 
      // patientProfile
      // 
      this.patientProfile.BackColor = System.Drawing.Color.White;
      this.patientProfile.Dock = System.Windows.Forms.DockStyle.Fill;
      this.patientProfile.Enabled = false;
      this.patientProfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.patientProfile.Location = new System.Drawing.Point(0, 0);
      this.patientProfile.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
      this.patientProfile.Name = "patientProfile";
      this.patientProfile.Patient = null;
      this.patientProfile.RaiseDataChangedEvents = true;
      this.patientProfile.Size = new System.Drawing.Size(666, 534);
      this.patientProfile.TabIndex = 0;
      this.patientProfile.Saved += new System.EventHandler(this.PatientProfileSaved);
      this.patientProfile.Cancelled += new System.EventHandler(this.PatientProfileCancelled);
      this.patientProfile.NeededReload += new System.EventHandler(this.PatientProfileOnNeededReload);
      this.patientProfile.DCAllOrders += OnDCAllOrders;
      this.patientProfile.AllOrdersSuspended += AllOrdersSuspended;

      // 
      // patientVitals1
      // 
      this.patientVitals1.AutoScroll = true;
      this.patientVitals1.BackColor = System.Drawing.Color.White;
      this.patientVitals1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.patientVitals1.Location = new System.Drawing.Point(0, 0);
      this.patientVitals1.Name = "patientVitals1";
      this.patientVitals1.Patient = null;
      this.patientVitals1.RaiseDataChangedEvents = false;
      this.patientVitals1.Size = new System.Drawing.Size(620, 534);
      this.patientVitals1.TabIndex = 0;
      // 
      // infoTab
      // 
      this.infoTab.BackColor = System.Drawing.Color.White;
      this.infoTab.Dock = System.Windows.Forms.DockStyle.Fill;
      this.infoTab.Enabled = false;
      this.infoTab.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.infoTab.Location = new System.Drawing.Point(0, 0);
      this.infoTab.Margin = new System.Windows.Forms.Padding(2);
      this.infoTab.Name = "infoTab";
      this.infoTab.Size = new System.Drawing.Size(620, 534);
      this.infoTab.TabIndex = 0;
      // 
      // contactsTab
      // 
      this.contactsTab.BackColor = System.Drawing.Color.White;
      this.contactsTab.Dock = System.Windows.Forms.DockStyle.Fill;
      this.contactsTab.Enabled = false;
      this.contactsTab.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.contactsTab.Location = new System.Drawing.Point(0, 0);
      this.contactsTab.Margin = new System.Windows.Forms.Padding(2);
      this.contactsTab.Name = "contactsTab";
      this.contactsTab.Size = new System.Drawing.Size(620, 534);
      this.contactsTab.TabIndex = 0;
      // 
      // documentAttachmentsControl1
      // 
      this.documentAttachmentsControl1.BackColor = System.Drawing.Color.White;
      this.documentAttachmentsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.documentAttachmentsControl1.Enabled = false;
      this.documentAttachmentsControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.documentAttachmentsControl1.Location = new System.Drawing.Point(0, 0);
      this.documentAttachmentsControl1.Margin = new System.Windows.Forms.Padding(0);
      this.documentAttachmentsControl1.Name = "documentAttachmentsControl1";
      this.documentAttachmentsControl1.Size = new System.Drawing.Size(620, 534);
      this.documentAttachmentsControl1.TabIndex = 0;
      // 
      // patientTreatmentsControl1
      // 
      this.patientTreatmentsControl1.AutoScroll = true;
      this.patientTreatmentsControl1.BackColor = System.Drawing.Color.White;
      this.patientTreatmentsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.patientTreatmentsControl1.Enabled = false;
      this.patientTreatmentsControl1.Location = new System.Drawing.Point(0, 0);
      this.patientTreatmentsControl1.Name = "patientTreatmentsControl1";
      this.patientTreatmentsControl1.Patient = null;
      this.patientTreatmentsControl1.Pharmacy = null;
      this.patientTreatmentsControl1.RaiseDataChangedEvents = false;
      this.patientTreatmentsControl1.Size = new System.Drawing.Size(709, 560);
      this.patientTreatmentsControl1.TabIndex = 0;
      this.patientTreatmentsControl1.Visible = false;
      this.patientTreatmentsControl1.TreatmentsReloaded += PatientTreatmentsControl1TreatmentsReloaded;

      // 
      // ctlLabHistory
      // 
      this.ctlLabHistory.AutoScroll = true;
      this.ctlLabHistory.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ctlLabHistory.Location = new System.Drawing.Point(0, 0);
      this.ctlLabHistory.Name = "ctlLabHistory";
      this.ctlLabHistory.Patient = null;
      this.ctlLabHistory.RaiseDataChangedEvents = false;
      this.ctlLabHistory.Size = new System.Drawing.Size(688, 508);
      this.ctlLabHistory.TabIndex = 0;
      // 
      // PatientControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.Name = "PatientControl";
      this.Size = new System.Drawing.Size(1017, 612);
      this.radPanel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.PatientTabStrip)).EndInit();
      this.PatientTabStrip.ResumeLayout(false);
      this.tabProfile.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.tabStripPatientProfile)).EndInit();
      this.tabStripPatientProfile.ResumeLayout(false);
      this.tabItemProfile.ResumeLayout(false);
      this.tabItemVitals.ResumeLayout(false);
      this.tabItemInfo.ResumeLayout(false);
      this.tabItemContacts.ResumeLayout(false);
      this.tabDocuments.ResumeLayout(false);
      this.tabTreatments.ResumeLayout(false);
      this.tabBowelHealth.ResumeLayout(false);      
      this.tabStandingOrders.ResumeLayout(false);
      this.tabADLs.ResumeLayout(false);
      this.tabTasks.ResumeLayout(false);
      this.tabTasks.PerformLayout();
      this.tabChartNotes.ResumeLayout(false);
      this.tabLabs.ResumeLayout(false);
      this.tabWounds.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.tabViewLab)).EndInit();
      this.tabViewLab.ResumeLayout(false);
      this.pageLabOrders.ResumeLayout(false);
      this.pgvLabHistory.ResumeLayout(false);
      this.pnlPatientInfo.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.imgOof)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.PatientPanelBar)).EndInit();
      this.PatientPanelBar.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.NewPatientButtion)).EndInit();
      this.splitMain.Panel1.ResumeLayout(false);
      this.splitMain.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitMain)).EndInit();
      this.splitMain.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.radTextBox1)).EndInit();      
      this.ResumeLayout(false);

    }
    #endregion
  }
}
