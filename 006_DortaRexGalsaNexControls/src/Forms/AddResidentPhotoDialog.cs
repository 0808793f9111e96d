/*
 * Lets the user view, replace and rotate a patient's photo and set when it was taken. The
 * constructor shows the patient's name, upload time and current picture. Choosing a file or
 * rotating sets _newImageWasLoaded. On OK, btnSave_Click always writes the taken time back to the
 * patient, but writes the upload time and the picture only when that flag is set. _loadedImage
 * holds the image this dialog decoded from a file, so it can be disposed when replaced or when the
 * dialog closes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Controls.Forms
{
  public class AddResidentPhotoDialog : SkinnedFormBase
  {
    private Patient _patient;
    /// <summary>
    /// Set by both a file load and a rotation, and never cleared, so one rotation is enough for OK
    /// to store the picture.
    /// </summary>
    private bool _newImageWasLoaded;
    /// <summary>
    /// Only images decoded from a file go here, so the patient's original picture is never disposed
    /// by this dialog.
    /// </summary>
    private Image _loadedImage;

    private System.ComponentModel.IContainer components = null;
    private Telerik.WinControls.UI.RadButton btnSave;
    private System.Windows.Forms.Label lblResidentName;
    private System.Windows.Forms.Label lblUploadedTime;
    private System.Windows.Forms.Label lblTakenTime;
    private System.Windows.Forms.DateTimePicker takenDateTimePicker;
    private System.Windows.Forms.Label lblUploadedTimeValue;
    private System.Windows.Forms.TableLayoutPanel tlpMain;
    private System.Windows.Forms.PictureBox picPhoto;
    private System.Windows.Forms.Panel pnlAttachments;
    private Telerik.WinControls.UI.RadButton btnSelectFile;
    private System.Windows.Forms.Panel pnlButtons;
    private Telerik.WinControls.UI.RadButton btnCancel;
    private System.Windows.Forms.OpenFileDialog patientPhotoFileDialog;
    private System.Windows.Forms.TableLayoutPanel tlpImageEditing;
    private Telerik.WinControls.UI.RadButton btnRotateLeft;
    private Telerik.WinControls.UI.RadButton btnRotateRight;
    private System.Windows.Forms.Label lblResidentNameValue;

    public AddResidentPhotoDialog(Patient patient)
      : base()
    {
      InitializeComponent();
      _patient = patient;
      lblResidentNameValue.Text = _patient.FullName;
      // A patient with no upload time gets an empty label instead of a formatted date.
      lblUploadedTimeValue.Text = _patient.PictureUploadedTime == null ? ""
        : _patient.PictureUploadedTime.Value.ToString(DateFormat.ShortDateTimeFormat);
      picPhoto.Image = _patient.Picture;
    }

    private void onShownDialog(object sender, EventArgs e)
    {
      // The taken time is not read from the patient; each showing starts it at the current time.
      takenDateTimePicker.Value = DateTime.Now;
    }

    private void btnSelectFile_Click(object sender, EventArgs e)
    {
      // The filter is empty only before the first click, so the desktop is the start folder just
      // once. Later clicks start in the folder of the last chosen file, set below.
      if (patientPhotoFileDialog.Filter == "")
        patientPhotoFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

      patientPhotoFileDialog.Filter = "Image Files(*.BMP;*.JPEG;*.JPG;*.GIF)|*.BMP;*.JPEG;*.JPG;*.GIF|All files (*.*)|*.*";
      if (patientPhotoFileDialog.ShowDialog() == DialogResult.OK)
      {
        // ReadAllBytes closes the file after reading, and the image decodes from an in-memory copy
        // of its bytes.
        Image image = Image.FromStream(new MemoryStream(File.ReadAllBytes(patientPhotoFileDialog.FileName)));
        DortaRex.GalsaNex.Objects.Utils.ImageConverter.ExifRotate(image);
        picPhoto.Image = image;
        // The old image is disposed only after picPhoto already shows the new one.
        if (_loadedImage != null)
          _loadedImage.Dispose();
        _loadedImage = image;
        var newFile = new FileInfo(patientPhotoFileDialog.FileName);
        patientPhotoFileDialog.InitialDirectory = newFile.Directory.FullName;
        _newImageWasLoaded = true;
      }
    }

    private void btnSave_Click(object sender, EventArgs e)
    {
      _patient.PictureTakenTime = takenDateTimePicker.Value;
      if (_newImageWasLoaded)
      {
        _patient.PictureUploadedTime = DateTime.Now;
        // The picture box's current image is imported, so any rotations made after loading are
        // kept.
        _patient.ImportPictureFromImage(picPhoto.Image); 
      }
    }

    private void btnRotateLeft_Click(object sender, EventArgs e)
    {
      // Rotate270FlipNone turns the image 90 degrees counter-clockwise, and Rotate90FlipNone below
      // turns it clockwise.
      RotateImage(System.Drawing.RotateFlipType.Rotate270FlipNone);
    }

    private void btnRotateRight_Click(object sender, EventArgs e)
    {
      RotateImage(System.Drawing.RotateFlipType.Rotate90FlipNone);
    }

    private void RotateImage(System.Drawing.RotateFlipType rotateFlipType)
    {
      Image image = picPhoto.Image;
      // With no picture, nothing rotates and the changed flag stays as it was.
      if (image == null) return;

      // RotateFlip changes this Image object itself rather than making a rotated copy.
      image.RotateFlip(rotateFlipType);
      picPhoto.Image = image;
      _newImageWasLoaded = true;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      // Only the image this dialog created is disposed; the components container holds the
      // designer-created parts.
      if (disposing && (_loadedImage != null))
      {
        _loadedImage.Dispose();
        _loadedImage = null;
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.btnSave = new Telerik.WinControls.UI.RadButton();
      this.patientPhotoFileDialog = new System.Windows.Forms.OpenFileDialog();
      this.lblResidentName = new System.Windows.Forms.Label();
      this.lblUploadedTime = new System.Windows.Forms.Label();
      this.lblTakenTime = new System.Windows.Forms.Label();
      this.takenDateTimePicker = new System.Windows.Forms.DateTimePicker();
      this.lblUploadedTimeValue = new System.Windows.Forms.Label();
      this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
      this.picPhoto = new System.Windows.Forms.PictureBox();
      this.pnlAttachments = new System.Windows.Forms.Panel();
      this.lblResidentNameValue = new System.Windows.Forms.Label();
      this.btnSelectFile = new Telerik.WinControls.UI.RadButton();
      this.pnlButtons = new System.Windows.Forms.Panel();
      this.btnCancel = new Telerik.WinControls.UI.RadButton();
      this.tlpImageEditing = new System.Windows.Forms.TableLayoutPanel();
      this.btnRotateLeft = new Telerik.WinControls.UI.RadButton();
      this.btnRotateRight = new Telerik.WinControls.UI.RadButton();
      this.contentPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
      this.tlpMain.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picPhoto)).BeginInit();
      this.pnlAttachments.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.btnSelectFile)).BeginInit();
      this.pnlButtons.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
      this.tlpImageEditing.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.btnRotateLeft)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnRotateRight)).BeginInit();
      this.SuspendLayout();
      // 
      // contentPanel
      // 
      this.contentPanel.Controls.Add(this.tlpMain);
      this.contentPanel.Padding = new System.Windows.Forms.Padding(4);
      this.contentPanel.Size = new System.Drawing.Size(452, 399);
      // 
      // btnSave
      // 
      this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnSave.Location = new System.Drawing.Point(173, 3);
      this.btnSave.Name = "btnSave";
      this.btnSave.Size = new System.Drawing.Size(75, 26);
      this.btnSave.TabIndex = 2;
      this.btnSave.Text = "OK";
      this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
      // 
      // lblResidentName
      // 
      this.lblResidentName.AutoSize = true;
      this.lblResidentName.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblResidentName.Location = new System.Drawing.Point(3, 0);
      this.lblResidentName.Name = "lblResidentName";
      this.lblResidentName.Size = new System.Drawing.Size(94, 30);
      this.lblResidentName.TabIndex = 5;
      this.lblResidentName.Text = "Resident:";
      this.lblResidentName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // lblUploadedTime
      // 
      this.lblUploadedTime.AutoSize = true;
      this.lblUploadedTime.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblUploadedTime.Location = new System.Drawing.Point(3, 309);
      this.lblUploadedTime.Name = "lblUploadedTime";
      this.lblUploadedTime.Size = new System.Drawing.Size(94, 20);
      this.lblUploadedTime.TabIndex = 4;
      this.lblUploadedTime.Text = "Uploaded:";
      this.lblUploadedTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // lblTakenTime
      // 
      this.lblTakenTime.AutoSize = true;
      this.lblTakenTime.CausesValidation = false;
      this.lblTakenTime.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblTakenTime.Location = new System.Drawing.Point(3, 329);
      this.lblTakenTime.Name = "lblTakenTime";
      this.lblTakenTime.Size = new System.Drawing.Size(94, 30);
      this.lblTakenTime.TabIndex = 3;
      this.lblTakenTime.Text = "Taken:";
      this.lblTakenTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // takenDateTimePicker
      // 
      this.takenDateTimePicker.CustomFormat = "dd/MM/yyyy HH:mm";
      this.takenDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.takenDateTimePicker.Location = new System.Drawing.Point(103, 335);
      this.takenDateTimePicker.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
      this.takenDateTimePicker.Name = "takenDateTimePicker";
      this.takenDateTimePicker.Size = new System.Drawing.Size(200, 20);
      this.takenDateTimePicker.TabIndex = 1;
      // 
      // lblUploadedTimeValue
      // 
      this.lblUploadedTimeValue.AutoSize = true;
      this.lblUploadedTimeValue.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblUploadedTimeValue.Location = new System.Drawing.Point(103, 309);
      this.lblUploadedTimeValue.Name = "lblUploadedTimeValue";
      this.lblUploadedTimeValue.Size = new System.Drawing.Size(338, 20);
      this.lblUploadedTimeValue.TabIndex = 0;
      this.lblUploadedTimeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tlpMain
      // 
      this.tlpMain.ColumnCount = 2;
      this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
      this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpMain.Controls.Add(this.lblUploadedTimeValue, 1, 4);
      this.tlpMain.Controls.Add(this.lblResidentName, 0, 0);
      this.tlpMain.Controls.Add(this.lblUploadedTime, 0, 4);
      this.tlpMain.Controls.Add(this.takenDateTimePicker, 1, 5);
      this.tlpMain.Controls.Add(this.lblTakenTime, 0, 5);
      this.tlpMain.Controls.Add(this.picPhoto, 1, 2);
      this.tlpMain.Controls.Add(this.pnlAttachments, 1, 0);
      this.tlpMain.Controls.Add(this.pnlButtons, 1, 6);
      this.tlpMain.Controls.Add(this.tlpImageEditing, 1, 3);
      this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tlpMain.Location = new System.Drawing.Point(4, 4);
      this.tlpMain.Name = "tlpMain";
      this.tlpMain.RowCount = 7;
      this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
      this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
      this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
      this.tlpMain.Size = new System.Drawing.Size(444, 391);
      this.tlpMain.TabIndex = 6;
      // 
      // picPhoto
      // 
      this.picPhoto.BackColor = System.Drawing.Color.WhiteSmoke;
      this.picPhoto.Dock = System.Windows.Forms.DockStyle.Fill;
      this.picPhoto.Location = new System.Drawing.Point(103, 36);
      this.picPhoto.Name = "picPhoto";
      this.picPhoto.Size = new System.Drawing.Size(338, 234);
      this.picPhoto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
      this.picPhoto.TabIndex = 6;
      this.picPhoto.TabStop = false;
      // 
      // pnlAttachments
      // 
      this.pnlAttachments.Controls.Add(this.lblResidentNameValue);
      this.pnlAttachments.Controls.Add(this.btnSelectFile);
      this.pnlAttachments.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlAttachments.Location = new System.Drawing.Point(103, 3);
      this.pnlAttachments.Name = "pnlAttachments";
      this.pnlAttachments.Size = new System.Drawing.Size(338, 24);
      this.pnlAttachments.TabIndex = 8;
      // 
      // lblResidentNameValue
      // 
      this.lblResidentNameValue.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblResidentNameValue.Location = new System.Drawing.Point(0, 0);
      this.lblResidentNameValue.Margin = new System.Windows.Forms.Padding(3);
      this.lblResidentNameValue.Name = "lblResidentNameValue";
      this.lblResidentNameValue.Size = new System.Drawing.Size(251, 24);
      this.lblResidentNameValue.TabIndex = 3;
      this.lblResidentNameValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // btnSelectFile
      // 
      this.btnSelectFile.Dock = System.Windows.Forms.DockStyle.Right;
      this.btnSelectFile.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.folder_open;
      this.btnSelectFile.Location = new System.Drawing.Point(251, 0);
      this.btnSelectFile.Name = "btnSelectFile";
      this.btnSelectFile.Size = new System.Drawing.Size(87, 24);
      this.btnSelectFile.TabIndex = 0;
      this.btnSelectFile.Text = "Select File...  ";
      this.btnSelectFile.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
      this.btnSelectFile.Click += new System.EventHandler(this.btnSelectFile_Click);
      // 
      // pnlButtons
      // 
      this.pnlButtons.Controls.Add(this.btnCancel);
      this.pnlButtons.Controls.Add(this.btnSave);
      this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlButtons.Location = new System.Drawing.Point(100, 359);
      this.pnlButtons.Margin = new System.Windows.Forms.Padding(0);
      this.pnlButtons.Name = "pnlButtons";
      this.pnlButtons.Size = new System.Drawing.Size(344, 32);
      this.pnlButtons.TabIndex = 9;
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(254, 3);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(87, 26);
      this.btnCancel.TabIndex = 0;
      this.btnCancel.Text = "Cancel";
      // 
      // tlpImageEditing
      // 
      this.tlpImageEditing.ColumnCount = 5;
      this.tlpImageEditing.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tlpImageEditing.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
      this.tlpImageEditing.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
      this.tlpImageEditing.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
      this.tlpImageEditing.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tlpImageEditing.Controls.Add(this.btnRotateLeft, 1, 0);
      this.tlpImageEditing.Controls.Add(this.btnRotateRight, 3, 0);
      this.tlpImageEditing.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tlpImageEditing.Location = new System.Drawing.Point(100, 273);
      this.tlpImageEditing.Margin = new System.Windows.Forms.Padding(0);
      this.tlpImageEditing.Name = "tlpImageEditing";
      this.tlpImageEditing.RowCount = 1;
      this.tlpImageEditing.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpImageEditing.Size = new System.Drawing.Size(344, 36);
      this.tlpImageEditing.TabIndex = 10;
      // 
      // btnRotateLeft
      // 
      this.btnRotateLeft.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnRotateLeft.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.fa_rotate_left;
      this.btnRotateLeft.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.btnRotateLeft.Location = new System.Drawing.Point(137, 3);
      this.btnRotateLeft.Name = "btnRotateLeft";
      this.btnRotateLeft.Size = new System.Drawing.Size(30, 30);
      this.btnRotateLeft.TabIndex = 0;
      this.btnRotateLeft.Click += new System.EventHandler(this.btnRotateLeft_Click);
      // 
      // btnRotateRight
      // 
      this.btnRotateRight.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnRotateRight.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.fa_rotate_right;
      this.btnRotateRight.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      this.btnRotateRight.Location = new System.Drawing.Point(176, 3);
      this.btnRotateRight.Name = "btnRotateRight";
      this.btnRotateRight.Size = new System.Drawing.Size(30, 30);
      this.btnRotateRight.TabIndex = 1;
      this.btnRotateRight.Click += new System.EventHandler(this.btnRotateRight_Click);
      // 
      // AddResidentPhotoDialog
      // 
      this.AutoSize = true;
      this.Caption = "Add Photo";
      this.ClientSize = new System.Drawing.Size(464, 455);
      this.Name = "AddResidentPhotoDialog";
      this.Text = "Add Photo";
      this.Shown += new System.EventHandler(this.onShownDialog);
      this.contentPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
      this.tlpMain.ResumeLayout(false);
      this.tlpMain.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picPhoto)).EndInit();
      this.pnlAttachments.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.btnSelectFile)).EndInit();
      this.pnlButtons.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
      this.tlpImageEditing.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.btnRotateLeft)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnRotateRight)).EndInit();
      this.ResumeLayout(false);

    }
  }
}
