using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.Util
{
	public partial class ControlChangeWatcher : UserControl
	{
		private bool _initialized;
		private IContainer components;
		private Label _lblChangeWatcher;

		public ControlChangeWatcher()
		{
			InitializeComponent();
		}

		private void ControlChangeWatcher_Layout(object sender, LayoutEventArgs e)
		{
			_lblChangeWatcher.Visible = DesignMode;
			Size = _lblChangeWatcher.Size;
			if (!_initialized && !DesignMode && Parent != null)
			{
				InitEvents();
				_initialized = true;
			}
		}

		protected override void OnParentVisibleChanged(EventArgs e)
		{
			base.OnParentVisibleChanged(e);
			if (!_initialized && Parent != null)
			{
				InitEvents();
				_initialized = true;
			}
		}

		private void InitEvents()
		{
			foreach (Control c in Parent.Controls)
			{
				if (c is TextBox)
				{
					((TextBox)c).TextChanged += ControlChangeWatcher_Changed;
				}
				else if (c is ComboBox)
				{
					((ComboBox)c).TextChanged += ControlChangeWatcher_Changed;
					((ComboBox)c).SelectedIndexChanged += ControlChangeWatcher_Changed;
				}
				else if (c is CheckBox)
				{
					((CheckBox)c).CheckedChanged += ControlChangeWatcher_Changed;
				}
				else if (c is RadioButton)
				{
					((RadioButton)c).CheckedChanged += ControlChangeWatcher_Changed;
				}
			}
		}

		private void ControlChangeWatcher_Changed(object sender, EventArgs e)
		{
			if (Changed != null && Enabled)
			{
				Changed(sender, e);
			}
		}

		private void ControlChangeWatcher_Paint(object sender, PaintEventArgs e)
		{
			if (!_initialized && Parent != null)
			{
				InitEvents();
				_initialized = true;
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

		private void InitializeComponent()
		{
			this._lblChangeWatcher = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// _lblChangeWatcher
			// 
			this._lblChangeWatcher.AutoSize = true;
			this._lblChangeWatcher.Location = new System.Drawing.Point(0, 0);
			this._lblChangeWatcher.Name = "_lblChangeWatcher";
			this._lblChangeWatcher.Size = new System.Drawing.Size(98, 13);
			this._lblChangeWatcher.TabIndex = 0;
			this._lblChangeWatcher.Text = "ChangeWatcher";
			// 
			// ControlChangeWatcher
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Yellow;
			this.Controls.Add(this._lblChangeWatcher);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ForeColor = System.Drawing.Color.DarkRed;
			this.Name = "ControlChangeWatcher";
			this.Size = new System.Drawing.Size(175, 150);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ControlChangeWatcher_Paint);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.ControlChangeWatcher_Layout);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
