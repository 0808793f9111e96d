/*
 * Lets a user edit the facility's common times, each a start time, an optional end time and an
 * alias. LoadTimes fetches the collection, and BindCommonTimesList fills the list view sorted by
 * SeqNo, storing each CommonTime in its row's Tag. Selecting a row copies that item into the
 * pickers and text box through DisplayItem. The New, Save, Cancel and Delete buttons and the move
 * buttons change the collection and, while _instantSave holds, persist it through SaveTimes, which
 * rebinds the list. ToggleButtons then recomputes which inputs and buttons are enabled.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Commands;

namespace DortaRex.GalsaNex.Controls.MedPass.Configuration
{
		public partial class CommonTimesControl : UserControl
		{
				private CommonTimes _commonTimes;
				/// <summary>
				/// True between a New click and a successful Save, Cancel or selection change;
				/// ToggleButtons and OnSaveButtonClick branch on it to treat the inputs as a new
				/// item rather than edits to the selected one.
				/// </summary>
				private bool _isCurrentTimeNew;
				/// <summary>
				/// DisplayItem returns without touching the inputs while this is set, which keeps
				/// the entered values intact while a new item is created and filled.
				/// </summary>
				private bool _isUpdating;
				private bool _isPtCentredCareUsed = true;
				/// <summary>
				/// Used as the end picker's custom format while its check box is off, so the picker
				/// shows only dashes instead of a time.
				/// </summary>
				private const string NULL_TIME_FORMAT = "--------------";

				public CommonTimesControl()
				{
						InitializeComponent();
						ClearControlsValue();
						dtpFrom.CustomFormat = DateFormat.ShortTimeFormat;
						dtpTo.CustomFormat = DateFormat.ShortTimeFormat;
						// Mono's picker raises no ValueChanged as its tick box is clicked (the native one does), so the click itself
						// shows the end time (else it stayed dashes, which take no time, and Save stayed off).
						dtpTo.MouseUp += (sender, e) => dtpTo_ValueChanged(sender, e);
						// And the Space that toggles it from the keyboard (Mono toggles it on the key press).
						dtpTo.KeyUp += (sender, e) => { if (e.KeyCode == Keys.Space) dtpTo_ValueChanged(sender, e); };
				}

				#region Properties

				protected CommonTimes CommonTimes
				{
						get { return _commonTimes; }
						set { _commonTimes = value; }
				}

				public bool IsPtCenteredCareUsed
				{
						set
						{
								_isPtCentredCareUsed = value;
								// Applied at once, so the message label follows the flag whenever
								// it is assigned.
								SetPtCentredCareMode();
						}
				}

				#endregion

				#region MAIN METHODS

				public void LoadTimes()
				{
						_commonTimes = EnvironmentInfo.CurrentFacility.GetCommonTimes();
						BindCommonTimesList();
				}

				/// <summary>
				/// When true, every save, delete and reorder is written immediately through
				/// SaveTimes; otherwise only the list view is rebound from the in-memory
				/// collection.
				/// </summary>
				private bool _instantSave = true;

				public void SaveTimes(bool needToUpdateSchedules = false)
				{
						try
						{
								this.Cursor = Cursors.WaitCursor;
								// Save returns the persisted collection, which replaces the field
								// so later edits work on the saved object.
								_commonTimes = _commonTimes.Save();
								if (needToUpdateSchedules == true)
								{
										// The selection is read before the rebind below, so it is
										// still the row whose Tag holds the item just edited.
										var commonTime = GetSelectedItem();
										UpdateSchedulesAfterHOACommand.UpdateSchedulesAfterCommonTime(commonTime.GUID,
												commonTime.Alias, commonTime.Time, commonTime.TimeEnd);
								}
								// The cached CommonTimes are dropped so later reads see the saved
								// list.
								DataCache.ClearType<CommonTimes>();
								// Rebinding clears the selection, and BindCommonTimesList then
								// resets the inputs and buttons.
								BindCommonTimesList();
						}
						finally
						{
								// The cursor is restored in finally so a failing save does not
								// leave the wait cursor showing.
								this.Cursor = Cursors.Default;
						}
				}

				public bool Check()
				{
						return true;
				}

				#endregion

				#region private Methods

				private void BindCommonTimesList()
				{
						listView.Items.Clear();

						foreach (CommonTime item in _commonTimes.OrderBy<CommonTime, Int32>(item => item.SeqNo).ToList())
						{
								var to = item.TimeEnd.HasValue ? item.TimeEnd.Value.ToShortTimeString() : "";
								var lvi = new ListViewItem(new string[] { item.Time.ToShortTimeString(), to, item.Alias });
								lvi.Tag = item;
								listView.Items.Add(lvi);
						}
						// Called with null arguments so the inputs and buttons match the now empty
						// selection.
						listView_SelectedIndexChanged(null, null);
				}


				private void CommonTimesControl_Load(object sender, EventArgs e)
				{
				}

				private void OnCancelButtonClick(object sender, EventArgs e)
				{
						_isCurrentTimeNew = false;
						listView_SelectedIndexChanged(null, null);
						ToggleButtons();
				}

				private void OnNewButtonClick(object sender, EventArgs e)
				{
						_isCurrentTimeNew = true;
						ClearControlsValue();
						ToggleButtons();
						dtpFrom.Focus();
				}

				private void OnSaveButtonClick(object sender, EventArgs e)
				{
						CommonTime editor;
						bool resultNeedToUpdateSchedules = false;

						if (_isCurrentTimeNew)
						{
								_isUpdating = true;
								try
								{
										editor = _commonTimes.AddNew();
										UpdateCommonTimeFromControl(editor);
										//calculate sequence number by adding 1 to last in list
										var seqno = 1;
										if (listView.Items.Count > 0)
										{
												var lastItem = listView.Items[listView.Items.Count - 1].Tag as CommonTime;
												// Rows are bound in SeqNo order, so the last row
												// carries the highest number: with a last SeqNo of 5
												// the new item gets 6, and an empty list gives 1.
												seqno = lastItem.SeqNo + 1;
										}
										editor.SeqNo = seqno;
								}
								finally
								{
										_isUpdating = false;
								}
						}
						else
						{
								editor = GetSelectedItem();
								// End times are compared only when present, so an item with no end
								// time and an unchecked end picker counts as unchanged there.
								bool isChanged = editor.Time != dtpFrom.Value || editor.TimeEnd.HasValue != dtpTo.Checked
								                 || (editor.TimeEnd.HasValue && editor.TimeEnd.Value != dtpTo.Value) ||
								                 editor.Alias != tbAlias.Text;
								if (!_isCurrentTimeNew && isChanged && UpdateSchedulesAfterHOACommand.CheckThatScheduleIsUsed(editor.GUID))
								{
										string msg = string.Format("The time '{0}' is used in some schedules.\nDo you want to update these schedules?",
												editor.Alias);
										DialogResult dr = MessageBoxYesNoCancel.ShowMessageBox("Attention", msg, this.ParentForm);
										// Cancel abandons the save with the item untouched; Yes
										// saves and also updates the schedules that use this time,
										// and No saves without updating them.
										if (dr == DialogResult.Cancel)
												return;

										resultNeedToUpdateSchedules = dr == DialogResult.Yes;
								}
								UpdateCommonTimeFromControl(editor);
						}

						if (editor != null)
						{
								if (editor.IsSavable && _commonTimes.IsSavable)
								{
										editor.ApplyEdit();
										_commonTimes.ApplyEdit();

										if (_instantSave)
												SaveTimes(resultNeedToUpdateSchedules);
										else
										{
												BindCommonTimesList();
										}

										_isCurrentTimeNew = false;
								}
								else
								{
										string alias = string.IsNullOrEmpty(tbAlias.Text) ? "" : ", " + tbAlias.Text;
										string objectLabel = string.Format("Common Time ({0} - {1}{2}).", dtpFrom.Text, dtpTo.Text, alias);
										MessageBoxOK.ShowObjectCannotBeSaved(editor, objectLabel, this.ParentForm);
										// A new item that cannot be saved is taken back out of the
										// collection, so it is not written by a later save.
										if (_isCurrentTimeNew)
												_commonTimes.Remove(editor);
								}

								ToggleButtons();
						}
				}

				private void OnDeleteButtonClick(object sender, EventArgs e)
				{
						var item = GetSelectedItem();
						if (item == null) return;
						try
						{
								_commonTimes.Remove(item);
								_commonTimes.ApplyEdit();
								if (_instantSave)
										SaveTimes();
								else
								{
										BindCommonTimesList();
								}
						}
						catch (Exception ex)
						{
								ExceptionDialog.DisplayException(ex, this.ParentForm);
								// load data from the database again in order to revert changes are made prior to an exception.
								_commonTimes = EnvironmentInfo.CurrentFacility.GetCommonTimes();
								BindCommonTimesList();
						}
						ToggleButtons();
				}

				private void listView_SelectedIndexChanged(object sender, EventArgs e)
				{
						_isCurrentTimeNew = false;
						DisplayItem(GetSelectedItem());
						ToggleButtons();
				}

				private void dtpFrom_ValueChanged(object sender, EventArgs e)
				{
						ToggleButtons();
				}

				private void tbAlias_TextChanged(object sender, EventArgs e)
				{
						ToggleButtons();
				}

				private void dtpTo_ValueChanged(object sender, EventArgs e)
				{
						if (dtpTo.Checked == false)
						{
								dtpTo.CustomFormat = NULL_TIME_FORMAT;
						}
						else
						{
								dtpTo.CustomFormat = DateFormat.ShortTimeFormat;
						}
						ToggleButtons();
				}

				private void btMoveUp_Click(object sender, EventArgs e)
				{
						// Only the first selected index is used; the list view allows a single
						// selection, and ToggleButtons keeps both move buttons off when nothing is
						// selected.
						int selectedIndex = listView.SelectedIndices[0];
						int direction = -1;
						MoveSelectedItemInDirection(selectedIndex, direction);
				}

				private void btMoveDown_Click(object sender, EventArgs e)
				{
						int selectedIndex = listView.SelectedIndices[0];
						int direction = 1;
						MoveSelectedItemInDirection(selectedIndex, direction);
				}

				private void ToggleButtons()
				{
						CommonTime item = GetSelectedItem();
						bool isVisibleMove;

						// Three modes: entering a new item, editing the selected one, or nothing
						// selected, in which case the inputs are disabled and only New stays
						// available.
						if (_isCurrentTimeNew)
						{
								dtpFrom.Enabled = true;
								dtpTo.Enabled = true;
								tbAlias.Enabled = true;
								bool enableSave = IsCorrectTimeInterval() && !IsSpanMidnight();
								editorControl.SaveButtonEnable = enableSave;
								editorControl.NewButtonEnable = false;
								editorControl.DeleteButtonEnable = false;
								editorControl.CancelButtonEnable = true;
						}
						else if (item != null)
						{
								dtpFrom.Enabled = true;
								dtpTo.Enabled = true;
								tbAlias.Enabled = true;
								bool canSave = IsCorrectTimeInterval() && !IsSpanMidnight();
								bool itemChanged = HasChanges(item);
								// Save needs both a valid interval and a real difference from the
								// stored item, and Cancel is offered only once something differs.
								editorControl.SaveButtonEnable = canSave && itemChanged;
								editorControl.NewButtonEnable = true;
								editorControl.DeleteButtonEnable = true;
								editorControl.CancelButtonEnable = itemChanged;
						}
						else
						{
								dtpFrom.Enabled = false;
								dtpTo.Enabled = false;
								tbAlias.Enabled = false;
								editorControl.SaveButtonEnable = false;
								editorControl.DeleteButtonEnable = false;
								editorControl.CancelButtonEnable = false;
								editorControl.NewButtonEnable = true;
						}

						// Moving needs at least two times, a selected row and no new item in
						// progress.
						isVisibleMove = _commonTimes != null && _commonTimes.Count >= 2 && !_isCurrentTimeNew && listView.SelectedIndices.Count != 0;
						btMoveDown.Enabled = isVisibleMove;
						btMoveUp.Enabled = isVisibleMove;
						if (isVisibleMove == true)
						{
								//if select first item in list so disable Up
								//if select last item in list so disable Down
								int selectedIndex = listView.SelectedIndices[0];

								// With three times, index 0 disables Up and index 2 disables Down,
								// so MoveSelectedItemInDirection never reaches past either end.
								if (selectedIndex == 0)
								{
										btMoveUp.Enabled = false;
								}
								else if (selectedIndex == _commonTimes.Count - 1)
								{
										btMoveDown.Enabled = false;
								}
						}
				}

				private bool HasChanges(CommonTime item)
				{
						// Compares whole DateTime values, date part included, and compares end
						// times only when the item has one.
						bool result = !(item.Time == dtpFrom.Value && item.Alias == tbAlias.Text
						                && dtpTo.Checked == item.TimeEnd.HasValue
						                && (!item.TimeEnd.HasValue || dtpTo.Value == item.TimeEnd.Value));
						return result;
				}

				private void DisplayItem(CommonTime item)
				{
						if (_isUpdating)
								return;

						if (item != null)
						{
								tbAlias.Text = item.Alias;
								dtpFrom.Value = item.Time;

								if (item.TimeEnd.HasValue)
								{
										dtpTo.Value = item.TimeEnd.Value;
										dtpTo.CustomFormat = DateFormat.ShortTimeFormat;
										dtpTo.Checked = true;
								}
								else
								{
										dtpTo.Value = dtpFrom.Value;
										dtpTo.CustomFormat = NULL_TIME_FORMAT;
										dtpTo.Checked = false;
								}
						}
						else
						{
								tbAlias.Clear();
								dtpTo.CustomFormat = NULL_TIME_FORMAT;
								dtpTo.Checked = false;
						}
				}

				private CommonTime GetSelectedItem()
				{
						if (listView.SelectedItems.Count > 0 && listView.SelectedItems[0].Tag != null)
						{
								return listView.SelectedItems[0].Tag as CommonTime;
						}
						else
						{
								return null;
						}
				}

				private bool IsCorrectTimeInterval()
				{
						if (dtpTo.Checked)
						{
								// Both sides use only the time of day: 8:00 AM to 7:30 AM is
								// rejected, 8:00 AM to 9:00 AM is accepted.
								return dtpFrom.Value.TimeOfDay < dtpTo.Value.TimeOfDay;
						}
						else
						{
								return true;
						}
				}

				private bool IsSpanMidnight()
				{
						if (dtpTo.Checked)
						{
								// True only when the end is checked and the start's time of day is
								// later than the end's, with the start at or before 23:59:59 and
								// the end after midnight, as in 10:00 PM to 2:00 AM.
								return (dtpFrom.Value.TimeOfDay <= (DateTime.Today.AddSeconds(-1)).TimeOfDay && DateTime.Today.TimeOfDay < dtpTo.Value.TimeOfDay
								        && dtpFrom.Value.TimeOfDay > dtpTo.Value.TimeOfDay);
						}
						return false;
				}

				private void ClearControlsValue()
				{
						// A new item starts at 8:00 AM today with the end unchecked and shown as
						// dashes.
						dtpFrom.Value = DateTime.Today.AddHours(8);
						dtpTo.Value = dtpFrom.Value;
						dtpTo.Checked = false;
						dtpTo.CustomFormat = NULL_TIME_FORMAT;
						tbAlias.Text = null;
				}

				private void UpdateCommonTimeFromControl(CommonTime commonTime)
				{
						commonTime.Time = dtpFrom.Value;
						if (dtpTo.Checked)
						{
								// An unchecked end picker stores null, so the item has only a
								// start time.
								commonTime.TimeEnd = dtpTo.Value;
						}
						else
						{
								commonTime.TimeEnd = null;
						}
						commonTime.Alias = tbAlias.Text;
				}

				private void UpdateCurrentItemInList(CommonTime item)
				{
						if (listView.SelectedItems.Count == 0)
								return;

						var selectedItem = listView.SelectedItems[0];

						// Rewrites the three cells of the selected row from the item, in the same
						// column order as BindCommonTimesList; with no selection nothing changes.
						selectedItem.SubItems[0].Text = item.Time.ToShortTimeString();
						selectedItem.SubItems[1].Text = (item.TimeEnd.HasValue ? item.TimeEnd.Value.ToShortTimeString() : "");
						selectedItem.SubItems[2].Text = item.Alias;
				}

				/// <summary>
				/// Move select item in directrion and save, updated schedule don't need.
				/// Reason: we only change seqno in common time list, not common time in schekul.
				/// </summary>
				/// <param name="selectedIndex">Selected index in list</param>
				/// <param name="direction">Direction: -1 is up, +1 is down</param>
				private void MoveSelectedItemInDirection(int selectedIndex, int direction)
				{
						// The two items swap SeqNo values: moving index 1 up with SeqNo 2 against
						// index 0 with SeqNo 1 gives them 1 and 2, so after the rebind the moved
						// item sits at index 0.
						var nextItem = listView.Items[selectedIndex + direction].Tag as CommonTime;
						var selectedItem = listView.Items[selectedIndex].Tag as CommonTime;
						int tempSeq = nextItem.SeqNo;
						nextItem.SeqNo = selectedItem.SeqNo;
						selectedItem.SeqNo = tempSeq;

						if (_instantSave)
								SaveTimes();
						else
						{
								BindCommonTimesList();
						}

						//select item again instead of below index, cause below index different from selectedIndex
						listView.Items[selectedIndex + direction].Selected = true;
						// Focus returns to the list so the reselected row stays highlighted and
						// the next move can follow.
						listView.Select();
						ToggleButtons();
				}

				private void SetPtCentredCareMode()
				{
						_lblPatientCareMsg.Visible = _isPtCentredCareUsed;
				}

				#endregion
		}
}
