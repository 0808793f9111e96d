/*
 * Lets a user list, add, edit, delete, view, print and download document attachments linked to one
 * reference, such as a patient or a treatment. Init stores the reference, loads the allowed
 * document types and calls FillGrid, which rebuilds the grid and then passes the current row
 * through SelectionChanged and SetupSelectedItem to fill the edit area. The flags _isNew,
 * _isChanged, _isTitleValid and _dontUpdate are shared state: edit handlers update them through
 * CheckChanges, and SetButtonState combines them with the user's permissions to enable buttons and
 * swap their images. File data comes from disk or from scanned bitmaps through SetAttachment, and
 * SaveCurrent writes the edits and reloads the grid with the saved record selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Business.UserDataAccessActivity;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Utils;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
	public partial class DocumentAttachmentsControl : UserControl
	{
		/// <summary>
		/// Starts true so that grid selection events and text changes raised while controls are
		/// being filled are not treated as user actions; FillGrid and SetupSelectedItem set it
		/// while filling and clear it afterwards.
		/// </summary>
		bool _dontUpdate = true;
		/// <summary>
		/// Last list loaded by FillGrid; each grid row keeps its item in Tag.
		/// </summary>
		DocumentAttachmentList _documents;
		Guid _referenceId;
		/// <summary>
		/// Facility settings for the reference type, supplying the type choices, the default type
		/// and the input to every permission check; null until Init runs.
		/// </summary>
		DocumentAttachmentReferenceTypeInfo _docRefInfo;
		DocumentReferenceType _documentReferenceType;
		/// <summary>
		/// Full record loaded for the selected row or created for a new item; null when nothing is
		/// selected.
		/// </summary>
		DocumentAttachment _currentDoc;
		/// <summary>
		/// True once the editors differ from _currentDoc, new file data is attached, or order links
		/// are added or removed.
		/// </summary>
		bool _isChanged;
		bool _isTitleValid;
		/// <summary>
		/// True while a record created by AddNewItem is being filled in and has not been saved.
		/// </summary>
		bool _isNew;
		/// <summary>
		/// Type of the current file data; decides the print path and is stored as the MIME string
		/// on save.
		/// </summary>
		MimeType _documentType;
        string _parentTitle;
        /// <summary>
        /// Needed by btnEditOrders_Click to load the patient's treatments; null when Init receives
        /// none.
        /// </summary>
        Guid? _patientGuid;
        

		/// <summary>
		/// Keeps the control disabled until Init supplies a reference.
		/// </summary>
		public DocumentAttachmentsControl()
		{
			InitializeComponent();
			SetupGrid();
			PrepareImagePairsForButtons();

			this.Enabled = false;
            btnDownload.Visible = false;

			// start off by assuming the btnDownload will take up the entire horizontal space of the btnOpen
			//  don't want to risk adding a separate button beyond that - but when
			//  we adjust the visibility of the download vs. view buttons, might as well
			//  toggle the extents of the buttons themselves so that both are extra-large.  However,
			//  because the Open button is partially owned by the parent window's top-right
			//  corner and sticks out too much the right side, we use btnDownload's right edge and 
			//  use it to synchronize our left edges and widths.  Download is always hidden
			//  by default, so the experience is the same as the current UI, except
			//  better - bigger clickable target for open and view, download appears
			//  when you select an existing record.
			int iRight = btnDownload.Right;
			// Example: btnOpen.Left is 585 and btnDownload.Right is 692, so both buttons get Left
			// 585 and Width 107, the same column and width as View, Print and Delete.
			btnDownload.Left = btnOpen.Left;
			btnOpen.Width  = btnDownload.Width = iRight - btnOpen.Left;
		}

		/// <summary>
		/// Columns follow the order of the values FillGrid adds: title, type, size in kilobytes
		/// with thousands separators (1234 shows as "1,234 KB") and creation date.
		/// </summary>
		void SetupGrid()
		{
			grdDocuments.Columns.Clear();
			grdDocuments.AddGridTextColumn(typeof(string), "Title", "Title", 200, true);
			grdDocuments.AddGridTextColumn(typeof(string), "DocumentType", "DocumentType", 200, true);
			grdDocuments.AddGridTextColumn(typeof(Int32), "SizeInKilobytes", "Size", 80, true, "#,##0 KB");
			grdDocuments.AddGridDateTimeColumn(typeof(DateTime), "CreatedDateTime", "Created", 200, true, DateFormat.ShortDateFormat);
		}

		/// <summary>
		/// Buttons whose images SetButtonState swaps between the active and grey versions on every
		/// call.
		/// </summary>
		List<RadButton> _allButtonsWithImages = new List<RadButton>();
		Dictionary<RadButton, Image> _imageForActiveButtons = new Dictionary<RadButton, Image>();
		Dictionary<RadButton, Image> _imageForDisabledButtons = new Dictionary<RadButton, Image>();

		/// <summary>
		/// Caches each button's designer image and a grayscale copy once, so SetButtonState only
		/// looks them up; each button may be listed once, since Dictionary.Add throws on a
		/// duplicate key.
		/// </summary>
		void PrepareImagePairsForButtons()
		{
			_allButtonsWithImages.Add(btnCancel);
			_allButtonsWithImages.Add(btnDelete);
			_allButtonsWithImages.Add(btnNew);
			_allButtonsWithImages.Add(btnOpen);
			_allButtonsWithImages.Add(btnDownload);
			_allButtonsWithImages.Add(btnPrint);
			_allButtonsWithImages.Add(btnSave);
			_allButtonsWithImages.Add(btnScan);

			foreach (RadButton button in _allButtonsWithImages)
			{
				_imageForActiveButtons.Add(button, button.Image);
			}

			foreach (RadButton button in _allButtonsWithImages)
			{
				_imageForDisabledButtons.Add(button, button.Image.MakeGrayscale());
			}
		}

		/// <summary>
		/// A patient is both the reference and the patient whose treatments can be linked.
		/// </summary>
		public void Init(Patient patient)
		{
			Init(patient.GUID, DocumentReferenceType.Patient, patient.FullName, patient.GUID);
		}

        public void Init(Treatment treatment)
        {
            Patient.Get(treatment.PatientGuid);
            // The treatment's own GUID is the reference, and its patient id is kept for the order
            // editor.
            Init(treatment.GUID, DocumentReferenceType.Treatment, treatment.Description, treatment.PatientGuid);
        }

        /// <summary>
        /// Must run before the control is usable: it enables it, stores the reference, refreshes
        /// the type choices from the facility cache and loads the grid with nothing preselected.
        /// </summary>
        public void Init(Guid referenceId, DocumentReferenceType type, string parentTitle, Guid? patientId = null)
		{
			this.Enabled = true;
			_referenceId = referenceId;
			_documentReferenceType = type;
			_parentTitle = parentTitle;
            _patientGuid = patientId;

			_docRefInfo = Util.DataCache.GetDocumentReferenceTypeInfo(EnvironmentInfo.CurrentFacility, type);
			cmbDocumentType.Items.Clear();
			cmbDocumentType.Items.AddRange(_docRefInfo.DocumentTypes.ToArray());
			cmbDocumentType.Text = _docRefInfo.DefaultDocumentType;
            
            // Drops order names left over from the previous reference.
            lstOrders.Items.Clear();
			FillGrid(Guid.Empty);
			SetButtonState();
		}

		/// <summary>
		/// Reloads the attachment list from storage and rebuilds the rows. The finally block clears
		/// _dontUpdate even if loading throws and, when rows exist, pushes the current row through
		/// SelectionChanged, because the grid's own selection events were ignored during the
		/// reload.
		/// </summary>
		void FillGrid(Guid itemToSelect)
		{
			try
			{
				// Resetting the edit state here drops any new item still being filled in.
				_dontUpdate = true;
				_isNew = false;
				_currentDoc = null;
				CleanupControls();
				grdDocuments.Rows.Clear();
				grdDocuments.ClearSelection();
				_documents = DocumentAttachmentList.Get(_referenceId, this._documentReferenceType.ToString(), false);
				foreach (var d in _documents)
				{
					int rowIndex = grdDocuments.Rows.Add(d.Title, d.DocumentType, d.SizeInKilobytes, d.CreatedDateTime).Index;
					grdDocuments.Rows[rowIndex].Tag = d;
				}
			}
			finally
			{
				_dontUpdate = false;
				if (grdDocuments.RowCount > 0)
				{
					SelectionChanged(grdDocuments.CurrentRow != null ? grdDocuments.CurrentRow.Tag as DocumentAttachmentInfo : null);
				}
			}

			// After a save the saved record's row is made current and selected; if no row matches,
			// the selection from the finally block stays.
			if (itemToSelect != Guid.Empty)
			{
				foreach (GridViewRowInfo row in grdDocuments.Rows)
				{
					DocumentAttachmentInfo doc = (row.Tag as DocumentAttachmentInfo);
					if (itemToSelect == doc.GUID)
					{
						grdDocuments.ClearSelection();
						grdDocuments.CurrentRow = row;
						row.IsSelected = true;
						break;
					}
				}
			}
				
			// Runs even with an empty grid, so the edit area and buttons always match the final
			// state.
			SetupSelectedItem();
		}

		/// <summary>
		/// Resets the edit flags, loads the full record for the chosen summary and logs a view
		/// activity for it; a failure in loading or logging is shown in a dialog, and the cursor is
		/// restored either way.
		/// </summary>
		void SelectionChanged(DocumentAttachmentInfo currentlySelectedDocument)
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				_isChanged = false;
				_isNew = false;
				_isTitleValid = true;

				if (currentlySelectedDocument != null)
				{
					_currentDoc = DocumentAttachment.Get(currentlySelectedDocument.GUID);
                    UserActivityLogger.LogActivity(
                        ScreenNames.DOCUMENT,
                        currentlySelectedDocument.GUID,
                        currentlySelectedDocument.Title,
                        ActionCodes.VIEWED);                        
                }
				else {
					_currentDoc = null;
				}

				SetupSelectedItem();
			}
			catch (Exception e)
			{
				ExceptionDialog.DisplayException(e, ParentForm);
			}
			finally {
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Fills the edit area from _currentDoc or from defaults for a new item. When editing is
		/// not allowed, only the read-only labels are filled and the stored file's type is recorded
		/// for printing before returning early.
		/// </summary>
		void SetupSelectedItem()
		{
			_dontUpdate = true;
			// Editing needs permission for this reference type and creator (null when nothing is
			// selected) and a record or a new item to edit.
			bool isDocEditAllowed = UserIdentity.LoggedInUser.IsDocEditAllowed(_docRefInfo, _currentDoc?.CreatedByContactGuid) && (_currentDoc != null || _isNew);
			txtTitle.Enabled = 
				txtDescription.Enabled = 
				cmbDocumentType.Enabled = isDocEditAllowed;

			UserInfo_Name createdByUser = null;
			UserInfo_Name lastUpdatedByUser = null;
			CleanupControls();

			if (_currentDoc != null)
			{
				createdByUser = Util.DataCache.GetUser(_currentDoc.CreatedByContactGuid);
				lastUpdatedByUser = Util.DataCache.GetUser(_currentDoc.ContactGUID);
                lblCreatedBy.Text = (createdByUser != null) ? String.Format("{0} by {1}", _currentDoc.CreatedDateTime.ToString(DateFormat.LongDateShortTimeFormat), createdByUser.FullName) : "";
                lblLastUpdated.Text = (lastUpdatedByUser != null) ? String.Format("{0} by {1}", _currentDoc.UpdatedDateTime.ToString(DateFormat.LongDateShortTimeFormat), lastUpdatedByUser.FullName) : "";
				// The Updated row is shown only when the updating user was found in the cache.
				lblLastUpdated.Visible = _lblUpdated.Visible = !String.IsNullOrWhiteSpace(lblLastUpdated.Text);
				lblFileName.Text = _currentDoc.FileName;
				// Example: a Failure status with details shows as "Failure - " followed by the
				// details; any other status, such as Pending, shows its name alone.
				txtScanStatus.Text = _currentDoc.ScanStatus == VirusScanStatus.Success ||
				                     _currentDoc.ScanStatus == VirusScanStatus.Failure
					                     ? $"{_currentDoc.ScanStatus}" + (String.IsNullOrWhiteSpace(_currentDoc.ScanDetails) ? String.Empty : " - " + _currentDoc.ScanDetails) 
					                     : $"{_currentDoc.ScanStatus}";
            }

			if (!isDocEditAllowed)
			{
				if (!_isNew && _currentDoc != null)
					_documentType = MimeTypeHelper.GetDocumentTypeByMimeString(_currentDoc.MimeType);
				_dontUpdate = false;
				SetButtonState();
				return;
			}

			// An existing record's stored file name and type are kept so SaveCurrent writes them
			// back unchanged unless a new file is loaded.
			if (!_isNew && _currentDoc != null)
			{
				txtTitle.Text = _currentDoc.Title;
				txtDescription.Text = _currentDoc.Description;
				cmbDocumentType.Text = _currentDoc.DocumentType;
				_fileName = _currentDoc.FileName;
				_documentType = MimeTypeHelper.GetDocumentTypeByMimeString(_currentDoc.MimeType);
			}

			// A new item gets a starting title chosen by reference type.
			if (_isNew)
			{
				switch (this._documentReferenceType)
				{
					case DocumentReferenceType.Treatment:
						txtTitle.Text = "Doctor's Prescription Order";
						break;
					case DocumentReferenceType.Patient:
						txtTitle.Text = "";
						break;
					default:
						txtTitle.Text = "Misc. Document";
						break;
				}
				// A title already empty (after Cancel) raises no TextChanged, which left the validity of the title shown before.
				_isTitleValid = !String.IsNullOrWhiteSpace(txtTitle.Text);

				// A new item always starts with the facility's default type.
				cmbDocumentType.Text = _docRefInfo.DefaultDocumentType;
			}

            // Only the 'Prescription' document type
            //  gets the option to show the list of orders.
            if (_currentDoc != null && ShouldDisplayOrderList(_currentDoc.DocumentType))
            {
                // A saved prescription reads its order links from storage; otherwise the panel
                // follows the type picked in the combo.
                DisplayOrdersList(_currentDoc);
                pnlOrderList.Visible = true;
            }
            else 
            {
                lstOrders.Items.Clear();
                pnlOrderList.Visible = ShouldDisplayOrderList(cmbDocumentType.SelectedItem as string);
            }
			// Edit tracking resumes only after every field is filled, so the assignments above do
			// not mark the item changed.
			_dontUpdate = false;
			SetButtonState();
		}

        /// <summary>
        /// Reads the stored references of the attachment and lists the titles of treatment
        /// references, sorted by title.
        /// </summary>
        void DisplayOrdersList(Objects.Business.DocumentAttachment attachment)
        {
            DocumentAttachmentReferenceList refAttachments = 
                DocumentAttachmentReferenceList.Get(attachment.GUID, DocumentReferenceType.Treatment);

            lstOrders.Items.Clear();
            foreach (var reference in refAttachments.OrderBy(x => x.ReferenceTitle))
            {                
                if (reference.ReferenceType == "Treatment")
                {
                    lstOrders.Items.Add(reference.ReferenceTitle);
                }
            }
        }

        /// <summary>
        /// Used after orders are edited and before saving: names come from the in-memory references
        /// matched against the loaded treatment list, so changes from the dialog show at once;
        /// references with no matching treatment are skipped.
        /// </summary>
        void DisplayOrdersList(TreatmentList list, Objects.Business.DocumentAttachment attachment)
        {
            try
            {
                lstOrders.BeginUpdate();
                lstOrders.Items.Clear();

                foreach (var reference in attachment.References)
                {
                    var treatment = list.FirstOrDefault(x => x.GUID == reference.ReferenceId);

                    if (treatment != null)
                    {
                        lstOrders.Items.Add(treatment.Description);
                    }
                }

                // Sorts the added names alphabetically; BeginUpdate and EndUpdate keep the list
                // from repainting for each item.
                lstOrders.Sorted = true;
            }
            finally
            {
                lstOrders.EndUpdate();
            }
        }

        /// <summary>
        /// Clears only what is shown and leaves _currentDoc and the flags alone; both callers set
        /// _dontUpdate first, so these clears do not count as edits.
        /// </summary>
        void CleanupControls()
		{
			txtTitle.Clear();
			txtDescription.Clear();
			cmbDocumentType.Text = "";
			lblCreatedBy.Text = "";
			lblLastUpdated.Text = "";
			lblFileName.Text = "";
			txtScanStatus.Text = "";
			_lblUpdated.Visible = false;
        }

		/// <summary>
		/// Writes the editors into _currentDoc and saves it, creating a record first for a new item
		/// that has none. File name and MIME type are overwritten only when _fileName is set.
		/// Reloading the grid afterwards selects the saved record and resets the edit flags.
		/// </summary>
		void SaveCurrent()
		{
			if (_currentDoc == null && _isNew)
			{
				_currentDoc = DocumentAttachment.CreateNew();
			}

			if (_currentDoc == null)
			{
				return;
			}

			// Links the record to this reference only when it is not linked yet, so saving twice
			// adds no second link.
			DocumentAttachmentReference reference = _currentDoc.References.FirstOrDefault(x => x.ReferenceId == _referenceId);

			if (reference == null)
			{
				_currentDoc.References.Add(_referenceId, this._documentReferenceType);
			}

			_currentDoc.Title = txtTitle.Text;
			_currentDoc.Description = txtDescription.Text;

			if (_fileName != null)
			{
				_currentDoc.FileName = _fileName;
				_currentDoc.MimeType = _documentType.ToMimeString();
			}

			_currentDoc.DocumentType = cmbDocumentType.Text;
			_currentDoc.ApplyEdit();
            _currentDoc.Save();
            FillGrid(_currentDoc.GUID);
			SetButtonState();
		}

		/// <summary>
		/// Asks for confirmation, then marks the record deleted and saves it rather than removing
		/// it, and reloads the grid with nothing preselected; answering No changes nothing.
		/// </summary>
		void DeleteCurrentDocument()
		{
			if (_currentDoc == null)
			{
				return;
			}

			if (MessageBoxYesNo.ShowMessageBox("Confirm Delete", $"Are you sure you want to delete document '{_currentDoc.Title}'?", ParentForm) == DialogResult.Yes)
			{
				_currentDoc.IsDocDeleted = true;
				_currentDoc.ApplyEdit();
				_currentDoc = _currentDoc.Save();
				FillGrid(Guid.Empty);
			}
        }

        /// <summary>
        /// Starts a new record in memory, clears _fileName, shows the new-item defaults and opens
        /// the file picker straight away; if the picker is cancelled, Save stays disabled while the
        /// new record reports no size, until a file is chosen with Open.
        /// </summary>
        void AddNewItem()
		{
            _currentDoc = DocumentAttachment.CreateNew();
            _isNew = true;
			_fileName = "";
			SetupSelectedItem();
			SetButtonState();
			LoadAttachment();
        }

        /// <summary>
        /// Sets each button's enabled state from the four permission checks and the edit flags,
        /// puts Open or Download in View's column, and swaps each image to its active or grey
        /// version; it must run after any change to the flags or to _currentDoc.
        /// </summary>
        void SetButtonState()
        {
	        bool isDocViewAllowed = UserIdentity.LoggedInUser.IsDocViewAllowed(_docRefInfo);
	        bool isDocAddAllowed = UserIdentity.LoggedInUser.IsDocAddAllowed(_docRefInfo);
	        bool isDocEditAllowed = UserIdentity.LoggedInUser.IsDocEditAllowed(_docRefInfo, _currentDoc?.CreatedByContactGuid);
	        bool isDocDeleteAllowed = UserIdentity.LoggedInUser.IsDocDeleteAllowed(_docRefInfo);

	        if (_currentDoc != null || _isNew)
	        {
		        btnCancel.Enabled = _isNew || _isChanged;
		        btnDelete.Enabled = !_isNew && isDocDeleteAllowed;
		        // A record counts as having data when it reports a size or is already stored; for
		        // example a new record with no file gives false, so Save and Print stay off and
		        // Open stays on.
		        var currentDocHasSizeInBytes = _currentDoc.SizeInKilobytes > 0 || (_currentDoc != null && !_currentDoc.IsNew);
		        btnSave.Enabled = (_isNew || _isChanged) && currentDocHasSizeInBytes && isDocEditAllowed && _isTitleValid;
		        btnPrint.Enabled = currentDocHasSizeInBytes && !_documentType.IsUnprintable() && isDocViewAllowed;
		        btnNew.Enabled = !_isNew && isDocAddAllowed;
		        btnOpen.Enabled = !currentDocHasSizeInBytes && isDocViewAllowed;
		        btnScan.Enabled = isDocEditAllowed;
		        btnView.Enabled = !_isNew && isDocViewAllowed ;
		        btnDownload.Enabled = !_isNew && currentDocHasSizeInBytes && isDocViewAllowed;
	        }
	        else
	        {
		        // btnScan not even visible
		        // btnSave cannot be valid until _currentDoc or _isNew, and that would make it not disabled
		        btnCancel.Enabled = false;
		        btnDelete.Enabled = false;
		        btnNew.Enabled = isDocAddAllowed;
		        btnSave.Enabled = false;
		        btnPrint.Enabled = false;
		        btnOpen.Enabled = false;
		        btnScan.Enabled = false;
		        btnView.Enabled = false;
		        btnDownload.Enabled = false;
	        }

	        // Open shows for a new item or an empty selection, Download for an existing record.
	        bool isNewAssignment = _isNew || _currentDoc == null;

	        // Mono's anchors move no hidden control, so the one of Open and Download hidden as the screen grew stayed behind:
	        // both take View's column again as one of them shows.
	        btnOpen.Left = btnDownload.Left = btnView.Left;
	        btnDownload.Visible = !isNewAssignment;
	        btnOpen.Visible = isNewAssignment;

	        foreach (var button in _allButtonsWithImages)
	        {
		        button.Image = button.Enabled ? _imageForActiveButtons[button] : _imageForDisabledButtons[button];
	        }
        }

		/// <summary>
		/// Runs on every edit. Title validity is always recomputed; _isChanged compares the editors
		/// with the record only when controls are not being filled, so retyping the original title
		/// sets it back to false. With no record, _isChanged just mirrors _isNew and the buttons
		/// are not refreshed.
		/// </summary>
		void CheckChanges()
		{
			_isTitleValid = !String.IsNullOrWhiteSpace(txtTitle.Text);
			if (_currentDoc != null)
			{
				if (!_dontUpdate)
				{
					_isChanged = _currentDoc.Description != txtDescription.Text || 
					             _currentDoc.Title != txtTitle.Text ||
					             _currentDoc.DocumentType != cmbDocumentType.Text;
				}

				SetButtonState();
				return;
			}

			_isChanged = _isNew;
		}
		
		/// <summary>
		/// Reads the whole chosen file into memory, takes its type from the extension and hands the
		/// bytes to SetAttachment; the shown status becomes Pending for the new data. Errors such
		/// as an unreadable file are shown in a dialog.
		/// </summary>
		void LoadAttachment()
		{
			try
			{
				OpenFileDialog dlg = new OpenFileDialog();
				dlg.Filter = "Supported files (jpg, jpeg, gif, tiff, png, pdf, txt)|*.jpg;*.jpeg;*.gif;*.tiff;*.tif;*.png;*.pdf;*.txt|Image Files (jpg, jpeg, gif, tiff, png)|*.jpg;*.jpeg;*.gif;*.tiff;*.tif;*.png|Plaint text (txt)|*.txt|Portable document format (pdf)|*.pdf|All Files (*.*)|*.*";
				dlg.FilterIndex = 0;

				if (dlg.ShowDialog(ParentForm) == DialogResult.OK)
				{
					FileInfo fileInfo = new FileInfo(dlg.FileName);
					MimeType type = MimeTypeHelper.GetDocumentTypeByExtention(fileInfo.Extension);
					// Only the name, without its folder, is kept for storage.
					_fileName = fileInfo.Name;

					byte[] rawData;
					using (FileStream s = new FileStream(dlg.FileName, FileMode.Open, FileAccess.Read))
					{
						rawData = new byte[s.Length];
						s.Read(rawData, 0, (int)s.Length);
					}
					
					SetAttachment(type, rawData);
					lblFileName.Text = _fileName;
					txtScanStatus.Text = VirusScanStatus.Pending.ToString();
					txtTitle.Focus();
					txtTitle.SelectAll();
				}
			}
			catch (Exception ex)
			{
				ExceptionDialog.DisplayException(ex, ParentForm);
			}
		}
		
		/// <summary>
		/// Re-enables the control and stores a single page as PNG or several pages as one
		/// multi-page TIFF; an empty list stores nothing.
		/// </summary>
		void TwainWrapper_ScanningIsFinished(List<Bitmap> scannedPages)
		{
			Enabled = true;

			if (scannedPages.Count > 0)
			{
				if (scannedPages.Count == 1)
				{
					ParseSinglePageFromScannerToPng(scannedPages);
					return;
				}

				ParseMultiplePagesFromScannerToTiff(scannedPages);
			}
		}
		
		void ParseSinglePageFromScannerToPng(List<Bitmap> scannedPages)
		{
			Bitmap bitmap = scannedPages[0];
			
			_fileName = "scanned.png";
			byte[] rawData;
			MimeType type = MimeType.ImagePng;

			using (MemoryStream stream = new MemoryStream())
			{
				bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
				rawData = stream.ToArray();
			}

			SetAttachment(type, rawData);
		}

		/// <summary>
		/// Builds a multi-page TIFF in memory: the first page is saved with MultiFrame, each later
		/// page is appended with FrameDimensionPage, and a final Flush completes the file before
		/// its bytes are read. Three pages, for example, give one Save, two page SaveAdd calls and
		/// the flush.
		/// </summary>
		void ParseMultiplePagesFromScannerToTiff(List<Bitmap> scannedPages)
		{
			_fileName = "scanned.tiff";
			var encoder = System.Drawing.Imaging.Encoder.SaveFlag;
			// First throws InvalidOperationException if no installed encoder reports this MIME
			// type.
			var encoderInfo = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders().First(i => i.MimeType == "image/tiff");
			var tiffParams = new System.Drawing.Imaging.EncoderParameters(1);
			tiffParams.Param[0] = new System.Drawing.Imaging.EncoderParameter(encoder, (long)System.Drawing.Imaging.EncoderValue.MultiFrame);

			Bitmap firstBitmap = scannedPages[0];
			byte[] rawData;
			MimeType type = MimeType.ImageTiff;

			using (MemoryStream stream = new MemoryStream())
			{
				firstBitmap.Save(stream, encoderInfo, tiffParams);
				tiffParams.Param[0] = new System.Drawing.Imaging.EncoderParameter(encoder, (long)System.Drawing.Imaging.EncoderValue.FrameDimensionPage);

				for (int i = 1; i < scannedPages.Count; i++)
				{
					Bitmap bmp = scannedPages[i];
					firstBitmap.SaveAdd(bmp, tiffParams);
				}

				tiffParams.Param[0] = new System.Drawing.Imaging.EncoderParameter(encoder, (long)System.Drawing.Imaging.EncoderValue.Flush);
				firstBitmap.SaveAdd(tiffParams);
				rawData = stream.ToArray();
			}

			SetAttachment(type, rawData);
		}
		
		/// <summary>
		/// Puts the bytes on _currentDoc and marks the item changed so Save can enable; it needs a
		/// current record, which a selection or AddNewItem provides.
		/// </summary>
		void SetAttachment(MimeType type, byte[] rawData)
		{
			_currentDoc.SetData(rawData);
			_documentType = type;
			_isChanged = true;
			SetButtonState();
		}
		
		/// <summary>
		/// Prints only when the record's scan status check passes; PDFs go through the PDF viewer,
		/// every other type through a print dialog and AttachmentPrintDocument.
		/// </summary>
		void btnPrint_Click(object sender, EventArgs e)
		{
            if (_currentDoc == null || !_currentDoc.CheckVirusScanStatus(ParentForm))
                return;

			if (this._documentType == MimeType.ApplicationPdf)
			{
				PrintPDF();
				return;
			}

			PrintDialog pd = new PrintDialog();
			var docToPrint = new AttachmentPrintDocument(_currentDoc);
			pd.Document = docToPrint;
			if (pd.ShowDialog(ParentForm) == DialogResult.OK)
			{
				docToPrint.Print();
			}
		}

		/// <summary>
		/// Created once and reused, never added to the control; printing happens in its
		/// DocumentLoaded handler after the load finishes, not in PrintPDF itself.
		/// </summary>
		RadPdfViewer _pdfView;
		void PrintPDF()
		{
			try
			{
				Cursor = Cursors.WaitCursor;

				if (_pdfView == null)
				{
					_pdfView = new RadPdfViewer();
					_pdfView.DocumentLoaded += PdfView_DocumentLoaded;
				}

				MemoryStream ms = _currentDoc.GetDataAsMemoryStream();
				_pdfView.LoadDocument(ms);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Raised for every load, so each PrintPDF call leads to one print request.
		/// </summary>
		void PdfView_DocumentLoaded(object sender, EventArgs e)
		{
			var gwPdfViewElement = (sender as RadPdfViewerElement);
			gwPdfViewElement.Print(true);
		}
		
		/// <summary>
		/// Drops edits by reloading the selected row's record from storage; with no selected row,
		/// the edit area is cleared.
		/// </summary>
		void btnCancel_Click(object sender, EventArgs e)
		{
			DocumentAttachmentInfo doc = grdDocuments.SelectedRows.FirstOrDefault()?.Tag as DocumentAttachmentInfo;
			SelectionChanged(doc);
		}

		/// <summary>
		/// A failed save is shown in a dialog, and the grid is reloaded only when SaveCurrent
		/// completes.
		/// </summary>
		void btnSave_Click(object sender, EventArgs e)
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				SaveCurrent();
			}
			catch (Exception ex)
			{
				ExceptionDialog.DisplayException(ex, ParentForm);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

        
		void btnDelete_Click(object sender, EventArgs e)
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				DeleteCurrentDocument();
			}
			catch (Exception ex)
			{
				ExceptionDialog.DisplayException(ex, ParentForm);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}


		void btnNew_Click(object sender, EventArgs e)
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				AddNewItem();
			}
			catch (Exception ex)
			{
				ExceptionDialog.DisplayException(ex, ParentForm);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Ignored while _dontUpdate is set, so rebuilding or filling rows does not load each
		/// record in turn.
		/// </summary>
		void lvwAttachedDocuments_SelectionChanged(object sender, EventArgs e)
		{
			if (!_dontUpdate)
			{
				SelectionChanged(grdDocuments.CurrentRow != null ? grdDocuments.CurrentRow.Tag as DocumentAttachmentInfo : null);
			}
		}
		
		void txtDescription_TextChanged(object sender, EventArgs e)
		{
			CheckChanges();
		}

		void txtTitle_TextChanged(object sender, EventArgs e)
		{
			CheckChanges();
		}

		void cmbDocumentType_TextChanged(object sender, EventArgs e)
		{
			CheckChanges();
        }

		void btnOpen_Click(object sender, EventArgs e)
		{
			LoadAttachment();
		}

		void btnScan_Click(object sender, EventArgs e)
        {
           
        }

		/// <summary>
		/// File name stored with the data on save; set by LoadAttachment, the scan handlers or the
		/// selected record, and cleared by AddNewItem.
		/// </summary>
		string _fileName;

        private void cmbDocumentType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The orders panel appears as soon as Prescription is picked.
            pnlOrderList.Visible = ShouldDisplayOrderList(cmbDocumentType.SelectedItem as string);
            // Mono's drop-down list raises no TextChanged as its pick changes (.NET's does): a type picked alone left Save greyed.
            CheckChanges();
        }

        /// <summary>
        /// Exact, case-sensitive match; null, as when no item is selected, gives false.
        /// </summary>
        bool ShouldDisplayOrderList(string docType)
        {
            return docType == "Prescription";
        }

        /// <summary>
        /// Lets the user change which of the patient's treatments the current document links to.
        /// The dialog gets the current treatment GUIDs by ref and returns the chosen set; the
        /// differences are applied as reference adds and removes and mark the item changed, and
        /// nothing is stored until Save.
        /// </summary>
        private void btnEditOrders_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                Forms.AddRemoveOrdersFromAttachment modifyOrdersForm = new Forms.AddRemoveOrdersFromAttachment();

                // Only Init calls that pass a patient id set _patientGuid; without it an error
                // dialog is shown and no links change.
                if (_patientGuid == null)
                {
                    throw new ArgumentException("Patient GUID not properly set for attachments");
                }

                var ordersList = TreatmentList.Get(_patientGuid.Value, true);
                // currItems keeps the starting set, while selGuids is replaced by the dialog's
                // choice.
                List<Guid> currItems = new List<Guid>();
                foreach (var reference in _currentDoc.References.Where(x => x.ReferenceType == "Treatment"))
                {
                    currItems.Add(reference.ReferenceId);
                }

                var selGuids = new List<Guid>(from x in _currentDoc.References where x.ReferenceType == "Treatment" select x.ReferenceId);

                if (modifyOrdersForm.ShowDialog(ParentForm, ref selGuids, ordersList, _parentTitle) == DialogResult.OK)
                {
                    // Example: current {A, B} and chosen {B, C} give newItems {C} and oldItems
                    // {A}, so B is left untouched.
                    List<Guid> newItems = new List<Guid>(from x in selGuids where currItems.Contains(x) == false select x);
                    List<Guid> oldItems = new List<Guid>(from x in currItems where selGuids.Contains(x) == false select x);

                    foreach (var guid in newItems)
                    {
                        _currentDoc.References.Add(guid, DocumentReferenceType.Treatment);
                        _isChanged = true;
                    }

                    foreach (var guid in oldItems)
                    {
                        _currentDoc.References.Remove(guid);
                        _isChanged = true;
                    }

                    DisplayOrdersList(ordersList, _currentDoc);

                    SetButtonState();
                }
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
		}

        /// <summary>
        /// Opens the viewer only for a record whose scan status check passes, logging a view with
        /// its title and file name.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            if (_currentDoc != null && _currentDoc.CheckVirusScanStatus(ParentForm))
            {
                UserActivityLogger.LogActivity(ScreenNames.DOCUMENT, _currentDoc.GUID,
                    $"{_currentDoc.Title}/{_currentDoc.FileName}", ActionCodes.VIEWED);
                Forms.DocumentViewer viewer = new DocumentViewer();
                viewer.Show(ParentForm, _currentDoc);
            }
        }

        /// <summary>
        /// Saves the stored bytes to a path the user picks once the scan status check passes,
        /// logging the download first; the stored file name is offered as the default.
        /// </summary>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            if (_currentDoc == null || !_currentDoc.CheckVirusScanStatus(ParentForm))
                return;

            SaveFileDialog saveDlg = new SaveFileDialog();
            saveDlg.Filter = "Supported files (jpg, jpeg, gif, tiff, png, pdf, txt)|*.jpg;*.jpeg;*.gif;*.tiff;*.tif;*.png;*.pdf;*.txt|Image Files (jpg, jpeg, gif, tiff, png)|*.jpg;*.jpeg;*.gif;*.tiff;*.tif;*.png|Plaint text (txt)|*.txt|Portable document format (pdf)|*.pdf|All Files (*.*)|*.*";
            saveDlg.FileName = _currentDoc.FileName;		// whatever file name has roundtripped through this app
            saveDlg.OverwritePrompt = true;

            if (saveDlg.ShowDialog(ParentForm) == DialogResult.OK)
            {
                try
                {
                    Cursor = Cursors.WaitCursor;

					UserActivityLogger.LogActivity(ScreenNames.DOCUMENT, _currentDoc.GUID,
						$"{_currentDoc.Title}/{_currentDoc.FileName}", ActionCodes.DOWNLOADED);

                    string filePath = saveDlg.FileName;
                    
                    // The data is fetched before any existing file is deleted, so a failed
                    // download leaves the old file in place.
                    byte[] rawData = _currentDoc.DownloadData();

                    // "Overwrite" means "clobber the old file"
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                    File.WriteAllBytes(filePath, rawData);
                }
                catch (Exception ex)
                {
                    ExceptionDialog.DisplayException(ex, ParentForm);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }
    }
}
