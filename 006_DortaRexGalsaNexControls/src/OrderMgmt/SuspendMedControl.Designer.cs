namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
    public partial class SuspendMedControl
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.dtStartPeriod = new DortaRex.GalsaNex.Controls.Simple.DateTimePicker();
            this.dtEndPeriod = new DortaRex.GalsaNex.Controls.Simple.DateTimePicker();
            this.tbReason = new System.Windows.Forms.TextBox();
            this.lblStart = new System.Windows.Forms.Label();
            this.lblEnd = new System.Windows.Forms.Label();
            this.lblNote = new System.Windows.Forms.Label();
            this.pnlControls = new System.Windows.Forms.Panel();
            this.pnlMode = new System.Windows.Forms.Panel();
            this.optSingleMed = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.optMultMeds = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.optAllPatientMeds = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.tlpBase = new System.Windows.Forms.TableLayoutPanel();
            this.ctlOrdersListWithSelection = new OrdersListWithSelectionControl();
            this.pnlControls.SuspendLayout();
            this.pnlMode.SuspendLayout();
            this.tlpBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // dtStartPeriod
            // 
            this.dtStartPeriod.AllDayTimeOfDay = "00:00";
            this.dtStartPeriod.DatePartEnabled = true;
            this.dtStartPeriod.Location = new System.Drawing.Point(148, 10);
            this.dtStartPeriod.Name = "dtStartPeriod";
            this.dtStartPeriod.Size = new System.Drawing.Size(162, 22);
            this.dtStartPeriod.TabIndex = 0;
            this.dtStartPeriod.TimePartVisible = true;
            this.dtStartPeriod.Value = new System.DateTime(2009, 6, 21, 20, 0, 0, 0);
            this.dtStartPeriod.ValueChanged += new System.EventHandler(this.StartPeriodValueChanged);
            // 
            // dtEndPeriod
            // 
            this.dtEndPeriod.AllDayTimeOfDay = "00:00";
            this.dtEndPeriod.DatePartEnabled = true;
            this.dtEndPeriod.Location = new System.Drawing.Point(149, 36);
            this.dtEndPeriod.Name = "dtEndPeriod";
            this.dtEndPeriod.Size = new System.Drawing.Size(162, 22);
            this.dtEndPeriod.TabIndex = 1;
            this.dtEndPeriod.TimePartVisible = true;
            this.dtEndPeriod.Value = new System.DateTime(2009, 6, 21, 20, 0, 0, 0);
            this.dtEndPeriod.ValueChanged += new System.EventHandler(this.EndPeriodValueChanged);
            // 
            // tbReason
            // 
            this.tbReason.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbReason.Location = new System.Drawing.Point(44, 97);
            this.tbReason.MaxLength = 100;
            this.tbReason.Name = "tbReason";
            this.tbReason.Size = new System.Drawing.Size(461, 20);
            this.tbReason.TabIndex = 3;
            this.tbReason.TextChanged += new System.EventHandler(this.OnReasonTextChanged);
            // 
            // lblStart
            // 
            this.lblStart.AutoSize = true;
            this.lblStart.Location = new System.Drawing.Point(5, 13);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new System.Drawing.Size(137, 13);
            this.lblStart.TabIndex = 0;
            this.lblStart.Text = "Start the temporary hold on:";
            // 
            // lblEnd
            // 
            this.lblEnd.AutoSize = true;
            this.lblEnd.Location = new System.Drawing.Point(5, 38);
            this.lblEnd.Name = "lblEnd";
            this.lblEnd.Size = new System.Drawing.Size(138, 13);
            this.lblEnd.TabIndex = 0;
            this.lblEnd.Text = "Resume giving this drug on:";
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.Location = new System.Drawing.Point(5, 100);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(33, 13);
            this.lblNote.TabIndex = 0;
            this.lblNote.Text = "Note:";
            // 
            // pnlControls
            // 
            this.pnlControls.Controls.Add(this.pnlMode);
            this.pnlControls.Controls.Add(this.dtEndPeriod);
            this.pnlControls.Controls.Add(this.tbReason);
            this.pnlControls.Controls.Add(this.lblEnd);
            this.pnlControls.Controls.Add(this.lblNote);
            this.pnlControls.Controls.Add(this.lblStart);
            this.pnlControls.Controls.Add(this.dtStartPeriod);
            this.pnlControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlControls.Location = new System.Drawing.Point(0, 0);
            this.pnlControls.Margin = new System.Windows.Forms.Padding(0);
            this.pnlControls.Name = "pnlControls";
            this.pnlControls.Size = new System.Drawing.Size(510, 120);
            this.pnlControls.TabIndex = 4;
            // 
            // pnlMode
            // 
            this.pnlMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMode.Controls.Add(this.optSingleMed);
            this.pnlMode.Controls.Add(this.optMultMeds);
            this.pnlMode.Controls.Add(this.optAllPatientMeds);
            this.pnlMode.Location = new System.Drawing.Point(359, 9);
            this.pnlMode.Name = "pnlMode";
            this.pnlMode.Size = new System.Drawing.Size(147, 87);
            this.pnlMode.TabIndex = 8;
            // 
            // optSingleMed
            // 
            this.optSingleMed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.optSingleMed.Location = new System.Drawing.Point(5, 3);
            this.optSingleMed.Name = "optSingleMed";
            this.optSingleMed.OneWayToggle = true;
            this.optSingleMed.Size = new System.Drawing.Size(136, 24);
            this.optSingleMed.TabIndex = 5;
            this.optSingleMed.Text = "Just this Order";
            this.optSingleMed.IsCheckedChanged += new System.EventHandler(this.optSuspendScope_IsCheckedChanged);
            // 
            // optMultMeds
            // 
            this.optMultMeds.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.optMultMeds.Location = new System.Drawing.Point(5, 61);
            this.optMultMeds.Name = "optMultMeds";
            this.optMultMeds.OneWayToggle = true;
            this.optMultMeds.Size = new System.Drawing.Size(136, 24);
            this.optMultMeds.TabIndex = 7;
            this.optMultMeds.Text = "Multiple Orders";
            this.optMultMeds.IsCheckedChanged += new System.EventHandler(this.optSuspendScope_IsCheckedChanged);
            // 
            // optAllPatientMeds
            // 
            this.optAllPatientMeds.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.optAllPatientMeds.Location = new System.Drawing.Point(5, 32);
            this.optAllPatientMeds.Name = "optAllPatientMeds";
            this.optAllPatientMeds.OneWayToggle = true;
            this.optAllPatientMeds.Size = new System.Drawing.Size(136, 24);
            this.optAllPatientMeds.TabIndex = 6;
            this.optAllPatientMeds.Text = "All Resident Orders";
            this.optAllPatientMeds.IsCheckedChanged += new System.EventHandler(this.optSuspendScope_IsCheckedChanged);
            // 
            // tlpBase
            // 
            this.tlpBase.AutoSize = true;
            this.tlpBase.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpBase.ColumnCount = 1;
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBase.Controls.Add(this.ctlOrdersListWithSelection, 0, 1);
            this.tlpBase.Controls.Add(this.pnlControls, 0, 0);
            this.tlpBase.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpBase.Location = new System.Drawing.Point(0, 0);
            this.tlpBase.Name = "tlpBase";
            this.tlpBase.RowCount = 2;
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.Size = new System.Drawing.Size(510, 376);
            this.tlpBase.TabIndex = 5;
            // 
            // ctlOrdersListWithSelection
            // 
            this.ctlOrdersListWithSelection.AutoScroll = true;
            this.ctlOrdersListWithSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlOrdersListWithSelection.Location = new System.Drawing.Point(3, 123);
            this.ctlOrdersListWithSelection.Name = "ctlOrdersListWithSelection";
            this.ctlOrdersListWithSelection.RaiseDataChangedEvents = false;
            this.ctlOrdersListWithSelection.Size = new System.Drawing.Size(504, 250);
            this.ctlOrdersListWithSelection.TabIndex = 9;
            this.ctlOrdersListWithSelection.Visible = false;
            // 
            // SuspendMedControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tlpBase);
            this.MinimumSize = new System.Drawing.Size(510, 0);
            this.Name = "SuspendMedControl";
            this.Size = new System.Drawing.Size(510, 376);
            this.pnlControls.ResumeLayout(false);
            this.pnlControls.PerformLayout();
            this.pnlMode.ResumeLayout(false);
            this.tlpBase.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DortaRex.GalsaNex.Controls.Simple.DateTimePicker dtStartPeriod;
        private DortaRex.GalsaNex.Controls.Simple.DateTimePicker dtEndPeriod;
        private System.Windows.Forms.TextBox tbReason;
        private System.Windows.Forms.Label lblStart;
        private System.Windows.Forms.Label lblEnd;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.Panel pnlControls;
        private System.Windows.Forms.TableLayoutPanel tlpBase;
        private OrdersListWithSelectionControl ctlOrdersListWithSelection;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton optMultMeds;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton optAllPatientMeds;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton optSingleMed;
        private System.Windows.Forms.Panel pnlMode;
    }
}
