/*
 * A WinForms row control that shows one administration result as a title strip (due time, markers,
 * exception picker, buttons) above up to four stacked panels (information, input, charting,
 * disposition) chosen by a visitor. Setting AdminResult runs the visitor, installs its panels,
 * subscribes to the result's PropertyChanged events and refreshes the strip. Later property
 * changes refresh only the affected icon or area. Height is rebuilt from each panel's
 * OptimalHeight on expand, collapse, resize or a visitor callback. Failed-field highlighting uses
 * one map from MissedField to a control and a highlight action, filled by this control and its
 * panels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Enums;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.Properties;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Objects.Business.AdminResults;
using DortaRex.GalsaNex.Objects.Business.AdminResults.Visitors;
using static DortaRex.GalsaNex.Objects.EnvironmentInfo;
using DortaRex.GalsaNex.Objects.ReadOnly.Facility;
using Telerik.WinControls;

namespace DortaRex.GalsaNex.Controls.MedPass.Results
{
	public partial class MedPassResultControl : Base
	{
		/// <summary>
		/// Raised by the delete button only; the control does not remove itself.
		/// </summary>
		public event EventHandler DeleteRequested;

		/// <summary>
		/// ANDed with the result's EBoxAvailable tag in UpdateUI, so a change here shows only after
		/// the next UpdateUI.
		/// </summary>
		public bool EBoxAvailability { get; set; } = true;

		/// <summary>
		/// Exclamation note icon for this instance: switched to the red variant by the MP_Notes
		/// highlight action and back by InternalResetControls.
		/// </summary>
		private Image _noteIconExclam = _noteIcon_exclam;

		/// <summary>
		/// Starts true, so the information panel stays hidden until the user expands.
		/// </summary>
		private bool _collapsed = true;

		private IPanelExtention _informationPanel;
		private IPanelExtention _inputPanel;
		private IPanelExtention _chartingPanel;
		private IPanelExtention _dispositionPanel;

		/// <summary>
		/// Title column holding ctlExceptions, read once in the constructor; UpdateExceptionCtrl
		/// widens this column.
		/// </summary>
		private int EXCEPTION_COLUMN_INDEX;

		/// <summary>
		/// Maps each MissedField to the control to focus and the action that highlights it. Entries
		/// are added and never removed, and Dictionary.Add throws if a key is already present.
		/// </summary>
		private readonly Dictionary<MissedField, KeyValuePair<Control, Action>> _typeToControl =
			new Dictionary<MissedField, KeyValuePair<Control, Action>>();

		private BaseAdminResult _adminResult;
		private bool _hasException;
		/// <summary>
		/// Counts the information and input panels installed, so the expand button appears only
		/// when both exist.
		/// </summary>
		private int _numberOfMainPanels;
		/// <summary>
		/// Guard for UpdateHeight: setting Height can raise Resize, which calls UpdateHeight again.
		/// </summary>
		private bool _updating;

		/// <summary>
		/// InitializeComponent must run first because every child control is created there.
		/// </summary>
		public MedPassResultControl()
		{
			InitializeComponent();

			btnNote.MakeFlat();
			btnHold.MakeFlat();
			btnEBox.MakeFlat();
			btnDelete.MakeFlat();
			btnExpand.MakeFlat();

			btnNote.Image = _noteIcon;

			// Registers the MP_Notes entry before any panel adds its own entries.
			RegisterTheControls(_typeToControl);

			EXCEPTION_COLUMN_INDEX = tlpTitle.GetColumn(ctlExceptions);
		}

		public IEnumerable<TreatmentExceptionInfo> Exceptions
		{
			get => ctlExceptions.Exceptions;
			set => ctlExceptions.Exceptions = value;
		}

		/// <summary>
		/// The value must not be null, because Accept is called on it directly.
		/// </summary>
		public virtual BaseAdminResult AdminResult
		{
			get => _adminResult;
			set
			{
				// The visitor calls this lambda, which recomputes the height; when it fires is up
				// to the visitor and its panels.
				var visitor = new SelectTheUIVisitor(
					(s, e) =>
					{
						UpdateHeight();
					});

				value.Accept(visitor);

				// Reset before the Add calls so the expand button reflects only this result's
				// panels.
				_numberOfMainPanels = 0;

				AddInformationPanel(visitor.InformationPanel);
				AddInputPanel(visitor.InputPanel);
				AddChartingPanel(visitor.ChartingPanel, visitor.ChartingTitle);
				AddDispositionPanel(visitor.DispositionPanel, visitor.DispositionTitle);

				// Subscription and UI refresh come after the panels are in place, so UpdateHeight
				// reads the new panels' heights.
				SetAdminResult(value);
				UpdateUI();
			}
		}

		/// <summary>
		/// The input panel is required: GetControl is called on it with no null check.
		/// </summary>
		internal void AddInputPanel(IPanelExtention inputPanel)
		{
			_inputPanel = inputPanel;

			pnlInput.Controls.Clear();

			pnlInput.Controls.Add(inputPanel.GetControl());
			inputPanel.GetControl().Dock = DockStyle.Fill;

			_numberOfMainPanels++;

			btnExpand.Visible = _numberOfMainPanels > 1;

			_inputPanel.RegisterTheControls(_typeToControl);
		}

		/// <summary>
		/// With null, it only clears the field and returns, leaving pnlInformation's current
		/// children in place.
		/// </summary>
		internal void AddInformationPanel(IPanelExtention informationPanel)
		{
			_informationPanel = informationPanel;

			if (_informationPanel == null) return;

			pnlInformation.Controls.Clear();

			pnlInformation.Controls.Add(informationPanel.GetControl());
			informationPanel.GetControl().Dock = DockStyle.Fill;

			pnlInformation.Padding = new Padding(4, 0, 4, 0);
			// Added hidden; UpdateHeight shows it when the row is expanded.
			pnlInformation.Visible = false;

			_numberOfMainPanels++;

			btnExpand.Visible = _numberOfMainPanels > 1;
		}

		internal void AddChartingPanel(IPanelExtention chartingPanel, string title)
		{
			_chartingPanel = chartingPanel;

			if (_chartingPanel == null) return;

			pnlChartingDock.Controls.Clear();

			pnlChartingDock.Controls.Add(chartingPanel.GetControl());
			chartingPanel.GetControl().Dock = DockStyle.Fill;

			// Shown as given; OnChartingResultPropertyChanged replaces it when the charting
			// result's Title changes.
			lblChartingTitle.Text = title;

			_chartingPanel.RegisterTheControls(_typeToControl);
		}

		internal void AddDispositionPanel(IPanelExtention medDispPanel, string title)
		{
			_dispositionPanel = medDispPanel;
			if (_dispositionPanel == null) return;

			pnlDispositionDock.Controls.Clear();

			pnlDispositionDock.Controls.Add(_dispositionPanel.GetControl());
			_dispositionPanel.GetControl().Dock = DockStyle.Fill;

			lblDispositionTitle.Text = Glossary.ApplyGlossary(title);

			_dispositionPanel.RegisterTheControls(_typeToControl);
		}

		/// <summary>
		/// Unsubscribes from the old result before swapping, so its events stop reaching this
		/// control. Only the ChartingResult present at this moment is subscribed.
		/// </summary>
		private void SetAdminResult(BaseAdminResult result)
		{
			UnsubscribeFromChanges(_adminResult);
			
			_adminResult = result;

			SubscribeToChanges(_adminResult);
		}

		private void UnsubscribeFromChanges(BaseAdminResult adminResult)
		{
			if (adminResult != null)
			{
				adminResult.PropertyChanged -= OnAdminResultPropertyChanged;

				if (adminResult.ChartingResult != null)
				{
					adminResult.ChartingResult.PropertyChanged -= OnChartingResultPropertyChanged;
				}
			}
		}

		private void SubscribeToChanges(BaseAdminResult adminResult)
		{
			if (adminResult != null)
			{
				adminResult.PropertyChanged += OnAdminResultPropertyChanged;

				if (adminResult.ChartingResult != null)
				{
					adminResult.ChartingResult.PropertyChanged += OnChartingResultPropertyChanged;
				}
			}
		}

		/// <summary>
		/// Matches the fixed 40-pixel first row of tlpBase.
		/// </summary>
		protected virtual int HeaderHeight => 40;

		protected virtual int InformationHeight => _informationPanel?.OptimalHeight ?? 0;

		protected virtual int InputHeight => _inputPanel?.OptimalHeight ?? 0;

		protected virtual int ChartingHeight => _chartingPanel?.OptimalHeight ?? 0;

		/// <summary>
		/// Header row plus vertical margin; with the designer values this is 25 + 0 = 25.
		/// </summary>
		protected virtual int ChartingHeaderHeight => (int) tlpCharting.RowStyles[0].Height + pnlCharting.Margin.Vertical;

		protected virtual int DispositionHeight => _dispositionPanel?.OptimalHeight ?? 0;

		protected virtual int DispositionHeaderHeight => (int)tlpDisposition.RowStyles[0].Height + tlpDisposition.Margin.Vertical;

		/// <summary>
		/// Layout is suspended for the whole refresh; the finally block resumes it even on the null
		/// early return or an exception.
		/// </summary>
		private void UpdateUI()
		{
			try
			{
				SuspendLayout();

				if (_adminResult == null)
				{
					ClearUI();

					return;
				}

				lblOrderTitle.Text = Glossary.ApplyGlossary(_adminResult.Title);
				lblDueTime.Text = _adminResult.DueTime;

				// PRN results and results with no due time hide the label.
				if (String.IsNullOrEmpty(_adminResult.DueTime) || _adminResult.Properties.Contains(AdminResultTags.PRN))
				{
					lblDueTime.Visible = false;
				}

				ttMain.SetToolTip(lblOrderTitle, _adminResult.Title);

				UpdateMarkers();
				// Sized to the title just set: a row without an exception picker was sized only on a Resize.
				AdjustHeadersSize();

				var assignableProperties = _adminResult.Properties;

				// The chained assignment sets both the exception flag and the picker's visibility.
				_hasException = ctlExceptions.Visible = assignableProperties.Contains(AdminResultTags.ExceptionAcceptable);

				if (_hasException)
				{
					UpdateExceptionCtrl();
				}

				btnNote.Visible = assignableProperties.Contains(AdminResultTags.AllowNote);
				UpdateButtonNoteImage();

				// The hold button is always hidden here.
				btnHold.Visible = false;

				btnEBox.Visible = EBoxAvailability && assignableProperties.Contains(AdminResultTags.EBoxAvailable);
				btnEBox.Image = _adminResult.TakeFromEBox ? _medkitIcon_checked : _medkitIcon;

				btnDelete.Visible = assignableProperties.Contains(AdminResultTags.Deletable);

				UpdateHeight();
			}
			finally
			{
				PerformLayout();

				ResumeLayout();
			}
		}

		private void ClearUI()
		{
			lblOrderTitle.Text = string.Empty;

			flpMarkers.Controls.Clear();

			// Collapse below also recomputes the height for the emptied row.
			_hasException = ctlExceptions.Visible = btnEBox.Visible = btnHold.Visible = btnNote.Visible = btnDelete.Visible = false;

			Collapse();
		}

		/// <summary>
		/// Rebuilds the marker strip and sizes its title column to fit it.
		/// </summary>
		private void UpdateMarkers()
		{
			flpMarkers.Controls.Clear();

			var assignableProperties = _adminResult.Properties;
			
			var width = 0;
			// Walks the enum rather than Properties, so markers appear in enum order whatever
			// order the tags are in.
			foreach (AdminResultTags prop in Enum.GetValues(typeof(AdminResultTags)))
			{
				if (assignableProperties.Contains(prop))
				{
					ResultMarker marker = ResultMarker.CreateMarker(prop, _adminResult);
					if (marker == null) continue;

					flpMarkers.Controls.Add(marker);
					// Centres each marker vertically: with a 34-pixel title row and a 16-pixel
					// marker, the top margin is 9.
					int top = (tlpTitle.Height - marker.PreferredSize.Height) / 2;
					marker.Margin = new Padding(marker.Margin.Left, top, marker.Margin.Right, marker.Margin.Bottom);
					width += marker.PreferredSize.Width + marker.Margin.Left + marker.Margin.Right;
				}
			}

			int currentColumn = tlpTitle.GetColumn(flpMarkers);
			flpMarkers.Visible = (width > 0);
			// A fixed width when markers exist; AutoSize otherwise, with the width set to 0.
			tlpTitle.ColumnStyles[currentColumn].SizeType = width > 0 ? SizeType.Absolute : SizeType.AutoSize;
			tlpTitle.ColumnStyles[currentColumn].Width = width;
		}

		/// <summary>
		/// Only TreatmentAdminResult has an exception. A picker with a preferred width of 120 gets
		/// a 130-pixel column.
		/// </summary>
		private void UpdateExceptionCtrl()
		{
			if (_adminResult is TreatmentAdminResult)
			{
				TreatmentAdminResult item = _adminResult as TreatmentAdminResult;

				ctlExceptions.SelectedException = item.Exception;
				tlpTitle.ColumnStyles[EXCEPTION_COLUMN_INDEX].Width = ctlExceptions.PreferredSize.Width + 10;

				// Adjusting the width of the control because it may result on overlying of other controls.
				AdjustHeadersSize();
			}
		}

		/// <summary>
		/// Icon priority: non-blank notes show the checked icon; otherwise the exclamation icon if
		/// the selected exception requires a note; otherwise the plain icon.
		/// </summary>
		private void UpdateButtonNoteImage()
		{
			var icon = _noteIcon;
			if (_adminResult is TreatmentAdminResult)
			{
				var exception = (_adminResult as TreatmentAdminResult).Exception;
				if (exception?.RequireNote ?? false)
				{
					icon = _noteIconExclam;
				}
			}

			btnNote.Image = !String.IsNullOrWhiteSpace(AdminResult.Notes) ? _noteIcon_checked : icon;
		}

		/// <summary>
		/// The disposition panel shows only when the MedTreatmentResult's exception requires a
		/// disposition; the height is then recomputed.
		/// </summary>
		private void UpdateDispositionPanel()
		{
			if (_adminResult is MedTreatmentResult)
			{
				MedTreatmentResult item = _adminResult as MedTreatmentResult;
				if (_dispositionPanel != null)
				{
					_dispositionPanel.IsHiddenFromView = !item.IsExceptionRequireDisposition;
					UpdateHeight();
				}
			}
		}

		public void Collapse()
		{
			_collapsed = true;
			
			btnExpand.Image = Properties.Resources.fa_chevron_down_16;
			
			UpdateHeight();
		}

		public void Expand()
		{
			_collapsed = false;
			
			btnExpand.Image = Properties.Resources.fa_chevron_up_16;
			
			UpdateHeight();
		}

		/// <summary>
		/// Example: collapsed, input 60, charting 50 plus a 25 header, disposition hidden gives
		/// 40+0+60+75+0 = 175. Expanded with information 80, it gives 40+80+60+75+0+5 = 260.
		/// </summary>
		protected void UpdateHeight()
		{
			if (_updating) return;

			_updating = true;

			try
			{
				Cursor = Cursors.WaitCursor;
				
				if (_informationPanel != null)
				{
					// Set before the heights below are read.
					_informationPanel.IsHiddenFromView = _collapsed;
				}

				pnlInformation.Visible = !_collapsed;

				var informationH = InformationHeight;

				var inputH = InputHeight;

				var charting = _chartingPanel != null ? 1 : 0;

				var chartingH = (ChartingHeight + ChartingHeaderHeight) * charting;

				// Counted only when a disposition panel exists and is not hidden.
				var goToDispositionPanel = (_dispositionPanel?.IsHiddenFromView ?? true) ? 0 : 1;

				var dispositionH = (DispositionHeight + DispositionHeaderHeight) * goToDispositionPanel;

				// Also adds the extra 5 pixels only when expanded.
				var expandedRows = !_collapsed ? 1 : 0;

				tlpBase.RowStyles[1].Height = informationH * expandedRows;
				tlpBase.RowStyles[2].Height = inputH;

				tlpBase.RowStyles[3].Height = chartingH;
				tlpBase.RowStyles[4].Height = dispositionH;

				Height = (HeaderHeight +
						  (int) tlpBase.RowStyles[1].Height +
						  (int) tlpBase.RowStyles[2].Height +
						  (int) tlpBase.RowStyles[3].Height +
						  (int) tlpBase.RowStyles[4].Height +
						  5 * expandedRows);
			}
			finally
			{
				_updating = false;
				Cursor = Cursors.Default;
			}
		}

		private void btnExpand_Click(object sender, EventArgs e)
		{
			if (_collapsed)
			{
				Expand();
			}
			else
			{
				Collapse();
			}
		}

		/// <summary>
		/// The selection is written back only when the result accepts exceptions.
		/// </summary>
		private void CtlExceptions_SelectionChanged(object sender, TreatmentExceptionInfo e)
		{
			if (_hasException)
			{
				(_adminResult as TreatmentAdminResult).Exception = e;
			}
		}

		/// <summary>
		/// Reacts only to the current result. An Exception change refreshes the picker, the note
		/// icon and the disposition panel in that order.
		/// </summary>
		private void OnAdminResultPropertyChanged(object sender, PropertyChangedEventArgs args)
		{
			if (ReferenceEquals(sender, AdminResult))
			{
				switch (args.PropertyName)
				{
					case nameof(AdminResult.Notes):
						UpdateButtonNoteImage();
						break;

					case nameof(AdminResult.TakeFromEBox):
						btnEBox.Image = AdminResult.TakeFromEBox ? _medkitIcon_checked : _medkitIcon;
						break;

					case nameof(TreatmentAdminResult.Exception):
						UpdateExceptionCtrl();
						UpdateButtonNoteImage();
						UpdateDispositionPanel();
						break;

					// Matched by a literal name, not nameof.
					case "RequireWitness":
						UpdateMarkers();
						break;
				}
			}
		}

		private void OnChartingResultPropertyChanged(object sender, PropertyChangedEventArgs args)
		{
			if (ReferenceEquals(sender, AdminResult.ChartingResult))
			{
				if (args.PropertyName == "Title")
				{
					lblChartingTitle.Text = AdminResult.ChartingResult.Title;
				}
			}
		}

		/// <summary>
		/// The popup edits a copy; each NotesChanged writes back to the result, whose
		/// PropertyChanged then updates the note icon.
		/// </summary>
		private void PicNote_Click(object sender, EventArgs e)
		{
			AddNotesPopup popup = new AddNotesPopup();
			popup.ShowGripElement = true;
			popup.Width = 350;
			popup.Height = 150;
			popup.ParentControl = btnNote;
			popup.CloseToolTip = "Cancel";
			popup.Title = "Add Notes";
			popup.Notes = AdminResult.Notes;
			popup.NotesChanged +=
				(s, args) =>
				{
					AdminResult.Notes = popup.Notes;
				};
			popup.Show();
		}

		/// <summary>
		/// Only shows the popup; nothing here writes a hold back to the result.
		/// </summary>
		private void PicHold_Click(object sender, EventArgs e)
		{
			SetTemporaryHoldPopup popup = new SetTemporaryHoldPopup();
			popup.ShowGripElement = true;
			popup.Width = 350;
			popup.Height = 150;
			popup.ParentControl = btnHold;
			popup.CloseToolTip = "Cancel";
			popup.Title = "Set Hold Until";
			popup.Show();
		}

		private void PicDelete_Click(object sender, EventArgs e)
		{
			DeleteRequested?.Invoke(this, e);
		}

		/// <summary>
		/// Only flips the flag; the icon changes through OnAdminResultPropertyChanged.
		/// </summary>
		private void PicEBox_Click(object sender, EventArgs e)
		{
			AdminResult.TakeFromEBox = !AdminResult.TakeFromEBox;
		}

		/// <summary>
		/// Every field must be registered in _typeToControl, or the lookup throws
		/// KeyNotFoundException.
		/// </summary>
		internal void HighlightFailedFields(IEnumerable<MissedField> fields)
		{
			fields.ForEach(f =>
			{
				_typeToControl[f].Value.Invoke();
			});
		}

		internal void HighlightFailedField(MissedField fields)
		{
			_typeToControl[fields].Value.Invoke();
		}

		/// <summary>
		/// Same lookup rule: the field must be registered.
		/// </summary>
		internal void SetFocusToField(MissedField field)
		{
			_typeToControl[field].Key.Focus();
		}

		/// <summary>
		/// Restores the ctrls members with default values.
		/// </summary>
		internal virtual void ResetControls()
		{
			// Restores the normal note icon; the input panel must exist, while the charting and
			// disposition panels are optional.
			InternalResetControls();

			_inputPanel.ResetControls();
			_chartingPanel?.ResetControls();
			_dispositionPanel?.ResetControls();
		}

		private void RegisterTheControls(IDictionary<MissedField, KeyValuePair<Control, Action>> typeToControl)
		{
			// Highlighting missed notes turns the exclamation icon red and redraws the button.
			typeToControl.Add(MissedField.MP_Notes, new KeyValuePair<Control, Action>(btnNote, () =>
			{
				_noteIconExclam = _noteIcon_exclam_red;
				UpdateButtonNoteImage();
			}));
		}

		private void InternalResetControls()
		{
			_noteIconExclam = _noteIcon_exclam;
		}

		private void MedPassResultControl_Resize(object sender, EventArgs e)
		{
			AdjustHeadersSize();
			// Mono ends a width change with the height the row had before it, undoing the one its panels set meanwhile
			// (a range unwrapped in a wider row): the row takes its rows' height again.
			UpdateHeight();
		}

		/// <summary>
		/// Caps the title label's width to the space left by the other title columns.
		/// </summary>
		private void AdjustHeadersSize()
		{
			float width = 0;
			int exceptionColumn = tlpTitle.GetColumn(tlpTitle);
			int counter = -1;
			// Adds the widths of all columns except column 5 and the one at exceptionColumn; any
			// other Percent column throws. Auto-sized columns add their stored Width.
			foreach (ColumnStyle style in tlpTitle.ColumnStyles)
			{
				counter++;

				if (counter == exceptionColumn || counter == 5)
				{
					continue;
				}

				if (style.SizeType == SizeType.Percent)
				{
					// Just in case if we have something like this. And in that case we need to revisit the logic
					throw new Exception("Shouldn't be here. It will fail the computation.");
				}

				width += style.Width;
			}

			// need to compute the actual width the text will take
			width = tlpTitle.Width - width - 45f;
			var calculatedWidth = TextRenderer.MeasureText(lblOrderTitle.Text, lblOrderTitle.Font).Width + lblOrderTitle.Margin.Horizontal;

			var preferedSize = lblOrderTitle.PreferredSize;

			// A title measuring 200 plus a 6-pixel margin gets 206; a longer one is held at 385
			// and shows an ellipsis.
			if (calculatedWidth < width)
			{
				width = calculatedWidth;
			}

			lblOrderTitle.Width = (int)Math.Ceiling(width);
		}
	}
}
