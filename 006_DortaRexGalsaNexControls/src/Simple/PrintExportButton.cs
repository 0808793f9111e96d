/*
 * A print button with a drop-down holding one "Export to CSV" item. A press on the button body
 * cancels the menu and raises PrintClick; a press on the arrow opens the menu, whose item raises
 * ExportCSVClick.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public class PrintExportButton : RadDropDownButton
    {
        /// <summary>
        /// True only between an arrow mouse-down and the opening that follows it; reset after every
        /// opening attempt.
        /// </summary>
        private bool _flag;
        private System.ComponentModel.IContainer components;
        private RadMenuItem miExportToCSV;
        #region Construction

        public PrintExportButton()
        {
            InitializeComponent();
            DropDownButtonElement.ArrowButton.MouseDown += (x, y) => { _flag = true; };
            DropDownOpening += (x, y) =>
            {
                if (!_flag)
                {
                    (y as RadPopupOpeningEventArgs).Cancel = true;
                    // The opening event's sender and arguments are passed on, but PrintClick is
                    // raised with this control as sender.
                    btnPrint_Click(x, y);
                }
                _flag = false;
            };
        }

        #endregion

        public event EventHandler PrintClick;
        public event EventHandler ExportCSVClick;

        private void miExportToCSV_Click(object sender, EventArgs e)
        {
            ExportCSVClick?.Invoke(this, new EventArgs());
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            PrintClick?.Invoke(this, new EventArgs());
        }
        /// <summary>
        /// Disposes the object.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.miExportToCSV = new Telerik.WinControls.UI.RadMenuItem();
            // 
            // miExportToCSV
            // 
            this.miExportToCSV.Name = "miExportToCSV";
            this.miExportToCSV.Text = "Export to CSV";
            this.miExportToCSV.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.miExportToCSV.Click += new System.EventHandler(this.miExportToCSV_Click);
            this.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.Image = DortaRex.GalsaNex.Controls.Properties.Resources.print;
            this.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PrintExportButton
            // 
            this.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.miExportToCSV});

        }
    }
}
