/*
 * A modal OK dialog that shows a caption, a message and an icon with a matching system sound, plus
 * helpers that turn validation broken rules into "cannot save" messages. The static ShowMessageBox
 * overloads create the dialog and dispose it afterwards. Each one sets the caption and the text,
 * picks the icon through GetMessageIconAndPlaySound, localizes the form through Base.LocalizeForm
 * and shows it modally over the parent. The ShowMessageBoxWithResult variants return the
 * DialogResult, so callers can tell OK apart from the optional second button, which returns Yes.
 * All ShowObjectCannotBeSaved overloads end in one method that collects the error reasons and
 * picks one of three messages.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Core.Validation;
using DortaRex.GalsaNex.Controls.Properties;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Forms {
  public class MessageBoxOK : GalsaNexBaseForm {
    private System.ComponentModel.IContainer components;
    public System.Windows.Forms.Panel contentPanel;
    private System.Windows.Forms.Label message;
    private System.Windows.Forms.PictureBox picIcon;
    private RadButton fromEBoxButton;
    private RadButton btnOK;
    /// <summary>
    /// Holds the last non-null message; it starts empty, so the label never receives null.
    /// </summary>
    private string text = "";
    private RadTitleBar TitleBar;

    public MessageBoxOK() {
      this.InitializeComponent();

      // The skinned dialog styling is applied only outside the designer.
      if (!DesignMode) {
        SkinnedFormBase.InitDialogStyle(this, contentPanel);
      }
    }

    public string Caption {
      get { return TitleBar.Text; }
      // Text here is this class's own Text property, so setting Caption also writes the caption
      // into the message label. That is why every caller sets Caption before Text.
      set { TitleBar.Text = Text = value; }
    }

    public bool FromEBox {
      // Write-only. Showing this button adds a choice that closes the dialog with
      // DialogResult.Yes.
      set { fromEBoxButton.Visible = value; }
    }

    public new string Text {
      get { return text; }
      set {
        // A null value keeps the previous text, but the label is refreshed either way.
        if (value != null) {
          text = value;
        }
        message.Text = text;
      }
    }

    public static void ShowMessageBox(string caption, string text, Form parentForm) {
      ShowMessageBox(caption, text, parentForm, MessageBoxIcon.Asterisk);
    }

    public static void ShowMessageBox(string caption, string text, Form parentForm, MessageBoxIcon icon) {
      using (MessageBoxOK dlg = new MessageBoxOK()) {
        ShowMessageBox(dlg, caption, text, parentForm, icon);
      }
    }

    /// <summary>
    /// The caller owns dlg; this method neither creates nor disposes it.
    /// </summary>
    public static void ShowMessageBox(MessageBoxOK dlg, string caption, string text, Form parentForm, MessageBoxIcon icon) {
      dlg.Caption = caption;
      dlg.Text = text;
      dlg.picIcon.Image = GetMessageIconAndPlaySound(icon);
      Base.LocalizeForm(dlg, dlg.TitleBar);
      dlg.ShowDialog(parentForm);
    }

    /// <summary>
    /// fromEBox defaults to true, so this overload shows the second button unless the caller passes
    /// false.
    /// </summary>
    public static DialogResult ShowMessageBoxWithResult(string caption, string text, Form parentForm, MessageBoxIcon icon, bool fromEBox = true) {
      using (MessageBoxOK dlg = new MessageBoxOK {
        Caption = caption,
        Text = text,
        picIcon = {Image = GetMessageIconAndPlaySound(icon)},
        FromEBox = fromEBox
      }) {
        Base.LocalizeForm(dlg, dlg.TitleBar);
        return dlg.ShowDialog(parentForm);
      }
    }

    /// <summary>
    /// The given width and height replace the designer size. The second button is always hidden
    /// here.
    /// </summary>
    public static DialogResult ShowMessageBoxWithResult(string caption, string text, Form parentForm, MessageBoxIcon icon, int width, int height) {
      using (MessageBoxOK dlg = new MessageBoxOK {
        Caption = caption,
        Text = text,
        picIcon = {Image = GetMessageIconAndPlaySound(icon)},
        Height = height,
        Width = width,
        FromEBox = false
      }) {
        Base.LocalizeForm(dlg, dlg.TitleBar);
        return dlg.ShowDialog(parentForm);
      }
    }

    /// <summary>
    /// MessageBoxIcon values share numbers, so Stop and Hand take the Error case and Exclamation
    /// takes the Warning case. None and Asterisk fall to the info image with the Asterisk sound.
    /// </summary>
    public static Image GetMessageIconAndPlaySound(MessageBoxIcon icon) {
      switch (icon) {
        case MessageBoxIcon.Warning: {
          SystemSounds.Exclamation.Play();
          return Resources.Warning;
        }
        case MessageBoxIcon.Error: {
          SystemSounds.Hand.Play();
          return Resources.error;
        }
        case MessageBoxIcon.Question: {
          SystemSounds.Question.Play();
          return Resources.help;
        }
        case MessageBoxIcon.Information: {
          SystemSounds.Asterisk.Play();
          return Resources.info;
        }
        default: {
          SystemSounds.Asterisk.Play();
          return Resources.info;
        }
      }
    }

    public static void ShowObjectCannotBeSaved(BusinessBase obj, string objectName, Form parentForm) {
      // Passes the object's real IsDirty, so the "no changes" message can appear. The other
      // overloads pass true.
      ShowObjectCannotBeSaved(new[] {obj.BrokenRulesCollection}, objectName, null, obj.IsDirty, parentForm);
    }

    public static void ShowObjectCannotBeSaved(BrokenRulesCollection brokenRules, string objectName, Form parentForm) {
      ShowObjectCannotBeSaved(new[] {brokenRules}, objectName, null, parentForm);
    }

    public static void ShowObjectCannotBeSaved(string objectName, Form parentForm) {
      // With an empty array there are no reasons to list, and isDirty is true, so the generic
      // "invalid" message is shown.
      ShowObjectCannotBeSaved(new BrokenRulesCollection[0], objectName, null, parentForm);
    }

    public static void ShowObjectCannotBeSaved(BrokenRulesCollection brokenRules, string objectName, string objectDesc, Form parentForm) {
      ShowObjectCannotBeSaved(new[] {brokenRules}, objectName, objectDesc, parentForm);
    }

    public static void ShowObjectCannotBeSaved(BrokenRulesCollection[] brokenRulesArray, string objectName, string objectDesc, Form parentForm) {
      ShowObjectCannotBeSaved(brokenRulesArray, objectName, objectDesc, true, parentForm);
    }

    public static void ShowObjectCannotBeSaved(BrokenRulesCollection[] brokenRulesArray, string objectName, string objectDesc, bool isDirty, Form parentForm) {
      List<string> sb = new List<string>();

      // Null collections are skipped. Only Error-severity rules count, and repeated descriptions
      // are listed once, in first-seen order.
      foreach (BrokenRulesCollection brc in brokenRulesArray) {
        if (brc != null) {
          foreach (BrokenRule br in brc) {
            if (br.Severity == RuleSeverity.Error) {
              if (!sb.Contains(br.Description)) {
                sb.Add(br.Description);
              }
            }
          }
        }
      }

      // For example, objectName "Order" with objectDesc "42" gives Order '42'. The dialog caption
      // still uses only objectName.
      string quotedObjectName = objectName;
      if (objectDesc != null) {
        quotedObjectName += " '" + objectDesc + "'";
      }

      // Listed reasons take priority over the "no changes" message, and the generic message is
      // used only when neither applies.
      if (sb.Count > 0) {
        ShowMessageBox("Cannot Save " + objectName,
                       quotedObjectName + " cannot be saved for the following reasons:\r\n\r\n" + string.Join("\r\n", sb.ToArray()), parentForm, MessageBoxIcon.Error);
      } else if (!isDirty) {
        ShowMessageBox("Cannot Save " + objectName,
                       "No changes have been made to " + quotedObjectName, parentForm, MessageBoxIcon.Error);
      } else {
        ShowMessageBox("Cannot Save " + objectName,
                       quotedObjectName + " is invalid and cannot be saved.", parentForm, MessageBoxIcon.Error);
      }
    }

    private void okButton_Click(object sender, System.EventArgs e) {
      // btnOK also carries DialogResult.OK, which ends ShowDialog with OK.
      Visible = false;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      // Disposes the designer container only on explicit disposal, not during finalization.
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageBoxOK));
      this.TitleBar = new Telerik.WinControls.UI.RadTitleBar();
      this.contentPanel = new System.Windows.Forms.Panel();
      this.btnOK = new Telerik.WinControls.UI.RadButton();
      this.picIcon = new System.Windows.Forms.PictureBox();
      this.message = new System.Windows.Forms.Label();
      this.fromEBoxButton = new Telerik.WinControls.UI.RadButton();
      ((System.ComponentModel.ISupportInitialize)(this.TitleBar)).BeginInit();
      this.contentPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.fromEBoxButton)).BeginInit();
      this.SuspendLayout();
      // TitleBar
      this.TitleBar.BackColor = System.Drawing.Color.Transparent;
      this.TitleBar.Dock = System.Windows.Forms.DockStyle.Top;
      this.TitleBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.TitleBar.ForeColor = System.Drawing.Color.White;
      this.TitleBar.Location = new System.Drawing.Point(6, 2);
      this.TitleBar.Margin = new System.Windows.Forms.Padding(0);
      this.TitleBar.Name = "TitleBar";
      this.TitleBar.RootElement.AccessibleDescription = null;
      this.TitleBar.RootElement.AccessibleName = null;
      this.TitleBar.RootElement.ControlBounds = new System.Drawing.Rectangle(6, 2, 220, 23);
      this.TitleBar.Size = new System.Drawing.Size(400, 38);
      this.TitleBar.TabIndex = 27;
      this.TitleBar.TabStop = false;
      this.TitleBar.ThemeName = "GalsaNex_Theme";
      // contentPanel
      this.contentPanel.BackColor = System.Drawing.Color.White;
      this.contentPanel.Controls.Add(this.btnOK);
      this.contentPanel.Controls.Add(this.picIcon);
      this.contentPanel.Controls.Add(this.message);
      this.contentPanel.Controls.Add(this.fromEBoxButton);
      this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.contentPanel.Location = new System.Drawing.Point(6, 40);
      this.contentPanel.Name = "contentPanel";
      this.contentPanel.Size = new System.Drawing.Size(400, 253);
      this.contentPanel.TabIndex = 27;
      // btnOK
      this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Location = new System.Drawing.Point(322, 219);
      this.btnOK.Name = "btnOK";
      this.btnOK.RootElement.AccessibleDescription = null;
      this.btnOK.RootElement.AccessibleName = null;
      this.btnOK.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 0, 110, 24);
      this.btnOK.Size = new System.Drawing.Size(75, 28);
      this.btnOK.TabIndex = 7;
      this.btnOK.Text = "OK";
      this.btnOK.Click += new System.EventHandler(this.okButton_Click);
      // picIcon
      this.picIcon.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.error;
      this.picIcon.Location = new System.Drawing.Point(7, 11);
      this.picIcon.Name = "picIcon";
      this.picIcon.Size = new System.Drawing.Size(32, 32);
      this.picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.picIcon.TabIndex = 5;
      this.picIcon.TabStop = false;
      // message
      this.message.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.message.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.message.Location = new System.Drawing.Point(49, 15);
      this.message.Margin = new System.Windows.Forms.Padding(2, 32, 2, 2);
      this.message.Name = "message";
      this.message.Size = new System.Drawing.Size(348, 196);
      this.message.TabIndex = 4;
      // fromEBoxButton
      this.fromEBoxButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.fromEBoxButton.DialogResult = System.Windows.Forms.DialogResult.Yes;
      this.fromEBoxButton.Location = new System.Drawing.Point(7, 219);
      this.fromEBoxButton.Name = "fromEBoxButton";
      this.fromEBoxButton.RootElement.AccessibleDescription = null;
      this.fromEBoxButton.RootElement.AccessibleName = null;
      this.fromEBoxButton.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 0, 110, 24);
      this.fromEBoxButton.Size = new System.Drawing.Size(106, 28);
      this.fromEBoxButton.TabIndex = 6;
      this.fromEBoxButton.Text = "Take from e-Box";
      this.fromEBoxButton.Visible = false;
      // MessageBoxOK
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.White;
      this.BorderWidth = 5;
      this.ClientSize = new System.Drawing.Size(412, 309);
      this.Controls.Add(this.contentPanel);
      this.Controls.Add(this.TitleBar);
      this.Cursor = System.Windows.Forms.Cursors.Default;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "MessageBoxOK";
      this.Padding = new System.Windows.Forms.Padding(6, 2, 6, 16);
      this.ShowInTaskbar = true;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "";
      ((System.ComponentModel.ISupportInitialize)(this.TitleBar)).EndInit();
      this.contentPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.fromEBoxButton)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
