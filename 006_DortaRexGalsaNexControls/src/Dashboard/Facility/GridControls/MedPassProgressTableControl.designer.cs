using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Core.Util;

namespace DortaRex.GalsaNex.Controls.Dashboard.Facility.GridControls
{
  partial class MedPassProgressTableControl
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    private DataGridViewTextBoxColumn AdminTime;
    private DataGridViewTextBoxColumn MedDue;
    private DataGridViewLinkColumn MedsLeft;
    private DataGridViewTextBoxColumn AgeDone;
    private DataGridViewTextBoxColumn LeftItemsList;

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
      DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
      this.Grid = new System.Windows.Forms.DataGridView();
      this.AdminTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.MedDue = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.MedsLeft = new System.Windows.Forms.DataGridViewLinkColumn();
      this.AgeDone = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.LeftItemsList = new System.Windows.Forms.DataGridViewTextBoxColumn();
      ((System.ComponentModel.ISupportInitialize)(this.Grid)).BeginInit();
      this.SuspendLayout();
      // 
      // Grid
      // 
      this.Grid.AllowUserToAddRows = false;
      this.Grid.AllowUserToDeleteRows = false;
      this.Grid.AllowUserToResizeColumns = false;
      this.Grid.AllowUserToResizeRows = false;
      this.Grid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
      this.Grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.Grid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
      dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.Grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
      this.Grid.ColumnHeadersHeight = 35;
      this.Grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.Grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.AdminTime,
            this.MedDue,
            this.MedsLeft,
            this.AgeDone,
            this.LeftItemsList});
      dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.Grid.DefaultCellStyle = dataGridViewCellStyle2;
      this.Grid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.Grid.GridColor = Color.FromArgb(68, 68, 68);
      this.Grid.Location = new System.Drawing.Point(0, 0);
      this.Grid.MultiSelect = false;
      this.Grid.Name = "Grid";
      this.Grid.ReadOnly = true;
      this.Grid.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
      this.Grid.RowHeadersVisible = false;
      this.Grid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
      this.Grid.ScrollBars = System.Windows.Forms.ScrollBars.None;
      this.Grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.Grid.ShowCellErrors = false;
      this.Grid.ShowCellToolTips = false;
      this.Grid.ShowEditingIcon = false;
      this.Grid.ShowRowErrors = false;
      this.Grid.Size = new System.Drawing.Size(500, 400);
      this.Grid.TabIndex = 1;
      this.Grid.CellContentClick += new DataGridViewCellEventHandler(DgvProgressTableCellContentClick);
      this.Grid.SelectionChanged += new System.EventHandler(this.OnGridViewSelectionChanged);
      this.Grid.SizeChanged += new System.EventHandler(this.OnGridViewSizeChanged);
      // 
      // AdminTime
      // 
      this.AdminTime.HeaderText = "Admin Time";
      this.AdminTime.Name = "AdminTime";
      this.AdminTime.ReadOnly = true;
      this.AdminTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // MedDue
      // 
      this.MedDue.HeaderText = "Total Items";
      this.MedDue.Name = "MedDue";
      this.MedDue.ReadOnly = true;
      this.MedDue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // MedsLeft
      // 
      this.MedsLeft.HeaderText = "Items Remaining";
      this.MedsLeft.Name = "MedsLeft";
      this.MedsLeft.ReadOnly = true;
      // 
      // AgeDone
      // 
      this.AgeDone.HeaderText = "% Complete";
      this.AgeDone.Name = "AgeDone";
      this.AgeDone.ReadOnly = true;
      this.AgeDone.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // LeftItemsList
      // 
      this.LeftItemsList.HeaderText = "Hidden column";
      this.LeftItemsList.Name = "LeftItemsList";
      this.LeftItemsList.ReadOnly = true;
      this.LeftItemsList.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.LeftItemsList.Visible = false;
      // 
      // MedPassProgressTableControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.Grid);
      this.Name = "MedPassProgressTableControl";
      this.Size = new System.Drawing.Size(500, 400);
      ((System.ComponentModel.ISupportInitialize)(this.Grid)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

  }
}
