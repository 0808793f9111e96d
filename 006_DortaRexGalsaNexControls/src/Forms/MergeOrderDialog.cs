/*
 * Merges one medication order, the starting order, with another compatible order of the same
 * patient, in two steps. The constructor loads the patient's treatments and shows only those for
 * which GetMergeType finds a merge type. Picking one calls SelectMedication, which sets
 * _mergeType, _medToKeep and _medToDiscard, runs the checks that fill the status labels and
 * rebinds the comparison grid. Merge either finishes at once or, when both orders have recorded
 * administrations, switches to a second panel where the user unchecks administrations to delete.
 * FinishMerge then copies fields onto the kept order, builds a session command list, attaches it
 * to the kept order and saves the discarded order and then the kept one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.MergeOrder;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Utils;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Controls.Util.TypeConverters;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public partial class MergeOrderDialog : SkinnedFormBase
	{
		#region TreatmentInfoToStringConverter

		/// <summary>
		/// Formats the whole bound TreatmentInfo, which the Details column binds through the "this"
		/// member, as a details string for display.
		/// </summary>
		private class TreatmentInfoToStringConverter : PrintableDataTypeConverter
		{
			public TreatmentInfoToStringConverter()
			{
				DestinationType = typeof(string);
			}

			#region Overrides of TypeConverter

			/// <summary>
			/// Reports support only for string, the type set in the constructor.
			/// </summary>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
	            return this.DestinationType == destinationType;
	        }

	        /// <summary>
	        /// Values that are not a TreatmentInfo, or requests for another type, come back
	        /// unchanged instead of failing.
	        /// </summary>
	        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
	            var pti = value as TreatmentInfo;

	            if (destinationType == DestinationType && pti != null)
	            {
	                return TreatmentListViewHelper.GetDetailsForTreatment(pti);
	            }

			    return value;
			}

			#endregion
		}

		#endregion

        /// <summary>
        /// None marks an order that cannot be merged and keeps it out of the list. The other two
        /// values choose which order is kept in SelectMedication and which fields
        /// MergeMedicationTreatment copies.
        /// </summary>
        private enum MergeType
        {
            None,
            ManualToImported,
            FlipImported,
        }

        /// <summary>
        /// Its int value is passed to CopyTreatmentResults, and FinishMerge copies results only for
        /// values below Unknown, so the member order matters.
        /// </summary>
        private enum MedPassResults
        {
            Imported,
            ManuallyEntered,
            Both,
            Unknown,
        }

		/// <summary>
		/// Wraps one administration result with the check state bound to the admins grid's
		/// "Selected" column. Rows left unchecked are deleted when the merge finishes.
		/// </summary>
		private class TreatmentResultInfoEx
		{
			public TreatmentResultInfoEx(TreatmentResultInfo resultInfo, bool selected = true)
			{
				ResultInfo = resultInfo;
				Selected = selected;
			}

			public bool Selected { get; set; }
			public TreatmentResultInfo ResultInfo { get; private set; } 
		}

		/// <summary>
		/// These texts replace the designer's default label texts each time the checks run.
		/// </summary>
		private static string POSITIVE_MATCH_STATUS = "The two orders do appear to match.";
		private static string NEGATIVE_MATCH_STATUS = "We cannot determine if the two drugs match. Make sure they are equivalent drugs.";
		private static string POSITIVE_SCHEDULE_COMPATIBILITY = "The Schedules are compatible.";
		private static string NEGATIVE_SCHEDULE_COMPATIBILITY = "The Schedules are not compatible.";
		private static string POSITIVE_MERGE_STATUS = "The resulting order will have the schedule indicated above.";
		private static string NEGATIVE_MERGE_STATUS = "You cannot merge these two orders.";

		private Patient _patient;
        // ReSharper disable once ConvertToAutoProperty
        private Patient Patient
        {
            // Loads the patient on first use from the starting order's patient GUID, or from
            // Guid.Empty when there is no starting order. The public constructor loads it up front
            // anyway.
            get { return _patient ?? (_patient = Patient.Get(_startingMed?.PatientGuid ?? Guid.Empty)); }
        }

		/// <summary>
		/// Fixed for the dialog's lifetime. The keep and discard fields below are reset on every
		/// grid selection and may point at this same instance.
		/// </summary>
		private readonly MedicationTreatment _startingMed;
		private MedicationTreatment _medToDiscard;
		private MedicationTreatment _medToKeep;

		private MergeType _mergeType;
        /// <summary>
        /// Passed to the icon lookup so the order list shows review-related images.
        /// </summary>
        private readonly bool _reviewEnabled;
        /// <summary>
        /// When false, a manually entered order offered for an imported starting order is not
        /// matched as ManualToImported. It falls through to the pharmacy date rule instead.
        /// </summary>
        private readonly bool _pharmacyOrdersEnabled;

		/// <summary>
		/// Builds the grid columns and handlers only. It runs through this() before the public
		/// constructor binds data, so the columns exist when the data source arrives.
		/// </summary>
		private MergeOrderDialog()
		{
			InitializeComponent();
			TreatmentListViewHelper.FillImageList(imlMain);

			// The image is not bound. grdOrders_CellFormatting supplies it for each row.
			var iconColumn = grdOrders.AddGridImageColumn(string.Empty, string.Empty, 50, 50);

			iconColumn.Width = 20;
            iconColumn.AllowSort = false;

			grdOrders.AddGridTextColumn(typeof(string), "Description", "Name", 150, true);
			grdOrders.AddGridTextColumn(typeof(string), "this", "Details", 200, true).DataTypeConverter = new TreatmentInfoToStringConverter();
			grdOrders.AddGridDateTimeColumn(typeof(DateTime), "StartDateActual", "Start Date", 100, true, "d");
			grdOrders.AddGridDateTimeColumn(typeof(DateTime), "EndDateActual", "End Date", 100, true, "d");
			grdOrders.AddGridTextColumn(typeof(string), "PharmacyRXCode", "RX #", 100, true);

			grdOrders.CellFormatting += grdOrders_CellFormatting;

			// Every change of the current row re-evaluates the merge, so the selection alone
			// drives keep/discard choice and the Merge button state.
			grdOrders.SelectionChanged += grdOrders_SelectionChanged;

			grdDiff.AddGridTextColumn(typeof(string), "PropertyName", string.Empty, 100, true);
			grdDiff.AddGridTextColumn(typeof(string), "Order1Value", "Order 1", 150, true);
			grdDiff.AddGridTextColumn(typeof(string), "Order2Value", "Order 2", 150, true);
			grdDiff.AddGridTextColumn(typeof(string), "MergedOrderValue", "Merged Order", 150, true);

			grdDiff.CellFormatting += grdDiff_CellFormatting;
		}

		/// <summary>
		/// Builds the admin selection grid only when the second step is needed. Rows are tinted by
		/// owning order through a hidden GUID column, using the legend swatch colors so the grid
		/// matches the legend.
		/// </summary>
		private void InitializeAdminsGrid(Guid order1Id, Guid order2Id)
		{
			var selectColumn = grdAdmins.AddGridBooleanColumn("Selected", string.Empty, 20, false);
			selectColumn.AllowSort = false;
			selectColumn.AllowResize = false;
			selectColumn.EditMode = EditMode.OnValueChange;

			// The red warning shows as soon as at least one administration is unchecked and hides
			// when all are checked again.
			Action updateLabel = () =>
			{
				var source = grdAdmins.DataSource as IEnumerable<TreatmentResultInfoEx>;

				lblAdminsWarn.Visible = source != null && source.Any(r => !r.Selected);
			};


			grdAdmins.ValueChanged += (s, e) =>
			{
				updateLabel();
			};

			// The header checkbox toggles every row without raising ValueChanged per row, so it
			// needs its own refresh.
			grdAdmins.HeaderCellToggleStateChanged += (s, e) =>
			{
				updateLabel();
			};
		 
            
			// The scheduled time column is added only when the starting order is not PRN.
			if (!_startingMed.PRN)
			{
				grdAdmins.AddGridTextColumn(typeof(DateTime), "ResultInfo.ScheduledTimeAsString", "Scheduled", 120);
			}

			grdAdmins.AddGridDateTimeColumn(typeof(DateTime), "ResultInfo.AdministeredTime", "Administered", 120, true, "g");
			grdAdmins.AddGridTextColumn(typeof(string), "ResultInfo.NurseFullName", "Caregiver", 100);
			grdAdmins.AddGridTextColumn(typeof(string), "ResultInfo.Exception", "Recorded Exception", 150);
			grdAdmins.AddGridTextColumn(typeof(string), "ResultInfo.AdditionalComments", "Notes", 150);
			grdAdmins.AddGridTextColumn(typeof(string), "ResultInfo.WitnessName", "Witness", 100);

            // Hidden column holding each result's TreatmentGUID. The conditional formats test it
            // with Contains against each order's GUID string and color the whole row.
            var guidColumn = grdAdmins.AddGridTextColumn(typeof(Guid), "ResultInfo.TreatmentGUID", string.Empty, 200);

		    guidColumn.IsVisible = false;

			var ord1Cond = new ConditionalFormattingObject("order1AdminsCondition", ConditionTypes.Contains, order1Id.ToString(), string.Empty, true);

			// Reusing the legend swatch colors keeps row colors and the legend "Order 1"/"Order 2"
			// entries in step. Order 1 is always the starting order.
			ord1Cond.RowBackColor = lblColor1.BackColor;

			guidColumn.ConditionalFormattingObjectList.Add(ord1Cond);

			var ord2Cond = new ConditionalFormattingObject("order2AdminsCondition", ConditionTypes.Contains, order2Id.ToString(), string.Empty, true);

			ord2Cond.RowBackColor = lblColor2.BackColor;

			guidColumn.ConditionalFormattingObjectList.Add(ord2Cond);

            // Sort by AdministeredTime
            var sortDesc = new SortDescriptor();

            // Newest administration appears first.
            sortDesc.PropertyName = "ResultInfo.AdministeredTime";
            sortDesc.Direction = System.ComponentModel.ListSortDirection.Descending;

		    grdAdmins.SortDescriptors.Add(sortDesc);
		}

		/// <summary>
		/// Columns 1 and 2 are the "Order 1" and "Order 2" values. They turn yellow when the row's
		/// DiffOrderProperty reports a difference.
		/// </summary>
		private static void grdDiff_CellFormatting(object sender, CellFormattingEventArgs e)
		{
			if (e.ColumnIndex == 1 || e.ColumnIndex == 2)
			{
				var propInfo = e.CellElement.RowInfo.DataBoundItem as DiffOrderProperty;

				if (propInfo != null && propInfo.IsDifferent)
				{
                    e.CellElement.BackColor = Color.Yellow;
                    e.CellElement.NumberOfColors = 1;
                    e.CellElement.DrawFill = true;
                    return;
				}
			}

            // Cell elements are reused while the grid scrolls, so the local fill is cleared for
            // every other cell. Without this, yellow would stay on rows that do not differ.
            e.CellElement.ResetValue(VisualElement.BackColorProperty, ValueResetFlags.Local);
            e.CellElement.ResetValue(LightVisualElement.NumberOfColorsProperty, ValueResetFlags.Local);
            e.CellElement.ResetValue(LightVisualElement.DrawFillProperty, ValueResetFlags.Local);
		}

		private void grdOrders_SelectionChanged(object sender, EventArgs e)
		{
			// CurrentRow is null when the selection is cleared. SelectMedication then resets the
			// state and disables Merge.
			var info = grdOrders.CurrentRow?.DataBoundItem as TreatmentInfo;
			SelectMedication(info);
		}

		/// <summary>
		/// Resets the merge state first, so a failed or empty selection never leaves a previous
		/// keep/discard pair behind.
		/// </summary>
		private void SelectMedication(TreatmentInfo selectedTreatment)
		{
			var isDiffOk = false;

			_mergeType = MergeType.None;
			_medToKeep = null;
			_medToDiscard = null;

			MedicationTreatment orderToCompare = null;

		    if (selectedTreatment != null)
			{
				orderToCompare = selectedTreatment.GetItem() as MedicationTreatment;

				if (orderToCompare != null)
				{
					_mergeType = GetMergeType(_startingMed, selectedTreatment);

					switch (_mergeType)
					{
						case MergeType.ManualToImported:
							// ManualToImported always keeps the imported order and discards the
							// manual one, whichever of the two is the starting order.
							_medToKeep = _startingMed.IsManual ? orderToCompare : _startingMed;
							_medToDiscard = _startingMed.IsManual ? _startingMed : orderToCompare;
							break;
						case MergeType.FlipImported:
                            // For two imported orders, the starting order is kept only if its end
                            // time has passed; otherwise the selected order is kept. This reads
                            // EndDateTime.Value, so the starting order must have an end time.
                            _medToDiscard = _startingMed.EndDateTime.Value < DateTime.Now ? orderToCompare : _startingMed;
							_medToKeep = _startingMed.EndDateTime.Value < DateTime.Now ? _startingMed : orderToCompare;
							break;
					}

                    // Check mergeability
                    isDiffOk = CheckMergeability();
                }
			}

            // Rebound even when nothing is selected, passing null as the order to compare. The
            // last argument tells the comparison whether the starting order is the one kept.
            grdDiff.DataSource = _startingMed.GetComparedProperties(orderToCompare, isDiffOk, _startingMed == _medToKeep);
			btnMerge.Enabled = isDiffOk;
		}
        
		/// <summary>
		/// The follow-up check runs first. The drug match check runs only when it passes and only
		/// updates its label; its result does not block the merge. The schedule check always runs
		/// and decides together with the follow-up check. It needs _medToKeep and _medToDiscard to
		/// be set.
		/// </summary>
		private bool CheckMergeability()
		{
			bool mergeable = CheckTreatmentFollowUpTasks(); 
			
			if (mergeable)
				CheckMedsForMatch();

			mergeable &= CheckTreatmentSchedules();

			lblMergeStatus.Text = mergeable ? POSITIVE_MERGE_STATUS : NEGATIVE_MERGE_STATUS;
			lblMergeStatus.ForeColor = mergeable ? Color.Black : Color.Red;

			return mergeable;
		}

		private bool CheckMedsForMatch()
		{
			// A match needs the same GPI plus case-insensitive equal drug form and strength.
			var isMatch = _medToKeep.HasDifferentGPI(_medToDiscard) == GPICompareState.Same;
				   isMatch &= string.Compare(_medToKeep.DrugForm, _medToDiscard.DrugForm, true) == 0
					       && string.Compare(_medToKeep.DrugStrength, _medToDiscard.DrugStrength, true) == 0;

			lblMatchStatus.Text = isMatch ? POSITIVE_MATCH_STATUS : NEGATIVE_MATCH_STATUS;
			lblMatchStatus.ForeColor = isMatch ? Color.Black : Color.Red;

			return isMatch;
		}

		/// <summary>
		/// Checks the starting order first, then the other order of the pair. Either message goes
		/// into the match label, which CheckMedsForMatch then leaves untouched because it is
		/// skipped.
		/// </summary>
		private bool CheckTreatmentFollowUpTasks()
		{
			if(_startingMed.HasFollowUpTasks(this.Patient))
			{
				lblMatchStatus.Text = "Order 1 has a pending follow-up task due. You must complete that task first.";
				lblMatchStatus.ForeColor = Color.OrangeRed;
				
				return false;
			}

			if (_medToKeep == _startingMed)
			{
	           if (_medToDiscard.HasFollowUpTasks(Patient))
	           {
                  lblMatchStatus.Text = "Order 2 has a pending follow-up task due. You must complete that task first.";
                  lblMatchStatus.ForeColor = Color.Red;

                  return false;
               }
			}
			else
			{
				if (_medToKeep.HasFollowUpTasks(Patient))
				{
					lblMatchStatus.Text = "Order 2 has a pending follow-up task due. You must complete that task first.";
					lblMatchStatus.ForeColor = Color.Red;

					return false;
				}	
			}

			return true;
		}

	    /// <summary>
	    /// A null schedule on either order throws instead of returning false, so selecting such an
	    /// order raises an exception out of the selection handler.
	    /// </summary>
	    private bool CheckTreatmentSchedules()
	    {
		    TreatmentSchedules schedKeep = _medToKeep.TreatmentSchedule;
		    TreatmentSchedules schedDisc = _medToDiscard.TreatmentSchedule;

		    if (schedKeep == null)
		    {
		        throw new Exception("Imported medication schedules cannot be empty.");
		    }
		    if (schedDisc == null)
		    {
                throw new Exception("Manually entered medication schedules cannot be empty.");
		    }

            // Split orders are refused before any schedule comparison.
            if (_medToDiscard.IsSplitted || _medToKeep.IsSplitted)
            {
                lblScheduleCompatibility.Text = "Merge not implementable for Split meds.";
                lblScheduleCompatibility.ForeColor = Color.Red;
                return false;
            }
		    
                
		    // Equal counts are required because MergeMedicationTreatment pairs schedules by sorted
		    // index up to the discarded order's count. Fewer kept schedules would index past the
		    // end.
		    bool isMatch = schedKeep.Count == schedDisc.Count && TreatmentScheduleHelper.IsSchedulesMatch(schedKeep, schedDisc);

		    lblScheduleCompatibility.Text = isMatch ? POSITIVE_SCHEDULE_COMPATIBILITY : NEGATIVE_SCHEDULE_COMPATIBILITY;
		    lblScheduleCompatibility.ForeColor = isMatch ? Color.Black : Color.Red;

		    return isMatch;
	    }

	    /// <summary>
	    /// Clears the previous image first because cell elements are reused. It then sets the icon
	    /// the helper picks for the row, or leaves the cell blank for None.
	    /// </summary>
	    private void grdOrders_CellFormatting(object sender, CellFormattingEventArgs e)
		{
			if (e.ColumnIndex == 0)
			{
                e.CellElement.ResetValue(LightVisualElement.ImageProperty, ValueResetFlags.Local);
                var info = e.CellElement.RowInfo.DataBoundItem as TreatmentInfo;

                if (info != null)
                {
                    var imgIdx = (TreatmentListViewHelper.ImageIndexesEnum)TreatmentListViewHelper.GetImageIndexForTreatment(info, _reviewEnabled);

                    if (imgIdx != TreatmentListViewHelper.ImageIndexesEnum.None)
                    {
                        e.CellElement.Image = imlMain.Images[(int)imgIdx];
                    }
                }
			}
		}

		/// <summary>
		/// The order of steps matters: _pharmacyOrdersEnabled and _startingMed must be set before
		/// BindCompatibleOrders, because GetMergeType reads both.
		/// </summary>
		public MergeOrderDialog(MedicationTreatment treatment, AssistedLivingCenter alc, bool pharmacyOrdersEnabled) : this()
		{
		    _reviewEnabled = alc.ReviewEnabled;
            _pharmacyOrdersEnabled = pharmacyOrdersEnabled;

			_startingMed = treatment;
			_patient = Patient.Get(_startingMed.PatientGuid);

			Caption = "Merge Order - " + _startingMed.Description;
			// Fills the designer text's {0} placeholder once. The format string is gone after
			// this.
			lblChooseOrder.Text = string.Format(lblChooseOrder.Text, _startingMed.Description);
            
            BindCompatibleOrders(_startingMed);
		}

		private void BindCompatibleOrders(MedicationTreatment sourceMed)
		{
		    // Fetches the patient's treatments, passing the starting order's PRN flag, with lazy
		    // loading off.
		    TreatmentList list = TreatmentList.Get(sourceMed.PatientGuid, sourceMed.PRN, lazyInit: false);
            List<TreatmentInfo> compatable = new List<TreatmentInfo>();

			foreach (TreatmentInfo info in TreatmentListViewHelper.SortTreatments(list))
			{
			    Trace.WriteLine(info.Description);

                // Keeps only orders that GetMergeType can merge with the source, so every listed
                // row has a merge type other than None at binding time.
                if (GetMergeType(sourceMed, info) != MergeType.None)
                {
                    compatable.Add(info);
                }
			}

		    grdOrders.DataSource = compatable;
		}

		/// <summary>
		/// Every row starts checked, so nothing is deleted unless the user unchecks it. MergeOrders
		/// passes the kept order's results first.
		/// </summary>
		private void BindOrdersAdmins(TreatmentResultList order1Admins, TreatmentResultList order2Admins)
		{
		    List<TreatmentResultInfoEx> source = new List<TreatmentResultInfoEx>();

			source.AddRange(from ri in order1Admins select new TreatmentResultInfoEx(ri, true));
			source.AddRange(from ri in order2Admins select new TreatmentResultInfoEx(ri, true));
			
			grdAdmins.DataSource = source;
		}
		
		/// <summary>
		/// The second item must be a medication and a different order. original is true when its
		/// start date plus MedicationMergingHelper.MaximumStartDateDaysAgo days is still in the
		/// future, so it started within that many days.
		/// </summary>
		private MergeType GetMergeType(MedicationTreatment firstMed, TreatmentInfo secondMed)
		{
			if (TreatmentInfoHelper.IsMedication(secondMed) && secondMed.GUID != firstMed.GUID)
			{
				bool original = secondMed.StartDateActual.AddDays(MedicationMergingHelper.MaximumStartDateDaysAgo) > DateTime.Now;

				if (firstMed.IsManual)
				{
					// A manual starting order pairs only with an imported order that ends after
					// now and is original.
					if (!((!secondMed.IsManual && secondMed.EndDateActual > DateTime.Now) && original))
						return MergeType.None;

					return MergeType.ManualToImported;
				}
                else if(secondMed.IsManual && _pharmacyOrdersEnabled)
                {
                    // An imported starting order pairs with a manual one only if that one is
                    // original and not discontinued and the starting order ends after now. This
                    // reads EndDateTime.Value, so the starting order must have an end time.
                    if (original && !secondMed.IsDiscontinued && firstMed.EndDateTime.Value > DateTime.Now)
                        return MergeType.ManualToImported;

                    return MergeType.None;
                }
                else
                {
                    // For imported orders, check pharmacy-specific 14-day rule
					if (!IsPharmacyOrdersCanBeMerged(firstMed.EndDateActual, secondMed.StartDateActual) &&
					    !IsPharmacyOrdersCanBeMerged(secondMed.EndDateActual, firstMed.StartDateActual))
						return MergeType.None;

					// Reached when either order's end lines up with the other's start under the
					// rule below.
					return MergeType.FlipImported;
                }
			}

			return MergeType.None;
		}

		/// <summary>
		/// True when the first order ends between two days before today and fourteen days after
		/// today (both at midnight), and the second starts within one calendar day of that end. For
		/// example, an end date three days from today with a start date four days from today passes
		/// both tests. An end date three days ago fails the range.
		/// </summary>
		private static bool IsPharmacyOrdersCanBeMerged(DateTime firstOrderEndDate, DateTime secondOrderStartDate)
		{
			var now = DateTime.Today;

			bool withinRange = now.AddDays(-2) <= firstOrderEndDate && firstOrderEndDate <= now.AddDays(14);
			bool sameDate = firstOrderEndDate.Date.AddDays(-1) <= secondOrderStartDate.Date && secondOrderStartDate.Date <= firstOrderEndDate.Date.AddDays(1);

			return withinRange && sameDate;
		}

		#region EVENTS
		/// <summary>
		/// Two imported orders finish at once with no admin selection. Otherwise both orders'
		/// results since 2001-01-01 are loaded inside the long operation, and the second step opens
		/// only if both have results.
		/// </summary>
		private void MergeOrders(object sender, EventArgs e)
		{
			if (_mergeType == MergeType.FlipImported)
			{
				//Merging two imported items so the amount administered is irrelevant
                FinishMerge(MedPassResults.Both);
				return;
			}

			this.ExecuteLongOperation(
				() =>
				{
					var importedMedResults = TreatmentResultList.GetFilteringBySplit(_medToKeep.GUID, Guid.Empty, new DateTime(2001, 1, 1), DateTime.Now, true);

					// With no results on one side there is nothing to choose, so the merge
					// finishes directly. FinishMerge closes the dialog on success.
					if (importedMedResults.Count == 0)
					{
						FinishMerge(MedPassResults.Both);
						return;
					}

                    var manualMedResutls = TreatmentResultList.GetFilteringBySplit(_medToDiscard.GUID, Guid.Empty, new DateTime(2001, 1, 1), DateTime.Now, true);

					if (manualMedResutls.Count == 0)
					{
                        FinishMerge(MedPassResults.Both);
						return;
					}

					// Fills the designer text's placeholders with the kept order's description and
					// RX code. This happens once, since the panel is shown only once.
					lblOrderName.Text = string.Format(lblOrderName.Text, _medToKeep.Description, _medToKeep.PharmacyRXCode);

                    // Order 1 is always the starting order so the coloring matches the legend,
                    // even when the starting order is the one discarded.
                    var firstOrder = _startingMed;
                    var secondOrder = firstOrder == _medToKeep ? _medToDiscard : _medToKeep;

                    
					InitializeAdminsGrid(firstOrder.GUID, secondOrder.GUID);

					BindOrdersAdmins(importedMedResults, manualMedResutls);
				});

			// Merged or cancelled without the selection step: the orders step stays.
			if (grdAdmins.DataSource == null)
				return;

			// Swaps to the admins panel. Finished sits in the same layout cell as Merge, so the
			// two buttons replace each other.
			pnlOrders.Visible = false;
			pnlAdmins.Visible = true;
			btnMerge.Visible = false;
			btnFinish.Visible = true;
		}

        #endregion

        #region PLATFORM-CODE
        /// <summary>
        /// Do the merging of the MedicationTreatment Objects and put the data into the keepOrder object.
        /// After calling this method, the keepOrder will have all of the data of the old keep + the discardOrder
        /// </summary>
        static IDictionary<Guid, Guid> MergeMedicationTreatment(MedicationTreatment keepOrder, MedicationTreatment discardOrder, MergeType mergeType)
        {
            // Manual to imported: the imported order being kept takes the manually entered
            // settings. The optional fields are copied only when the manual order has a value, so
            // the imported order's own value survives otherwise.
            if (mergeType == MergeType.ManualToImported)
            {
                keepOrder.RecordBodyLocation = discardOrder.RecordBodyLocation;
                keepOrder.IsControlled = discardOrder.IsControlled;
                keepOrder.TrackInventory = discardOrder.TrackInventory;
                keepOrder.IsSlidingScale = discardOrder.IsSlidingScale;
                keepOrder.RecordData = discardOrder.RecordData;
                keepOrder.CopyDataToRecordsFrom(discardOrder);

                keepOrder.SupplierGUID = discardOrder.SupplierGUID;
                keepOrder.RequestGuid = discardOrder.RequestGuid;

                if (!string.IsNullOrWhiteSpace(discardOrder.RestrictedRoleList))
                {
                    keepOrder.RestrictedRoleList = discardOrder.RestrictedRoleList;
                }
                if (discardOrder.ShowAlertMinutes != null)
                {
                    keepOrder.ShowAlertMinutes = discardOrder.ShowAlertMinutes;
                }
                if (discardOrder.DrugClassesInfo.BitMask != null)
                {
                    keepOrder.DrugClassesInfo = discardOrder.DrugClassesInfo;
                }
                if (discardOrder.OriginDate != null)
                {
                    keepOrder.OriginDate = discardOrder.OriginDate;
                }
                if (discardOrder.ExpirationDate != null)
                {
                    keepOrder.ExpirationDate = discardOrder.ExpirationDate;
                }
                if (discardOrder.PrescriberId != null)
                {
                    keepOrder.PrescriberId = discardOrder.PrescriberId;
                }

                //override order's start date with order should alwats show priority over inventory management
                if (keepOrder.StartDateTime != discardOrder.StartDateTime)
                {
                    // On the same day take the discarded order's start, otherwise keep it as a start date override
                    if (keepOrder.StartDateTime.Value.Date == discardOrder.StartDateTime.Value.Date) 
                    {
                        keepOrder.StartDateTime = discardOrder.StartDateTime;
                    }
                    else
                    {
                        keepOrder.StartDateOverride = discardOrder.StartDateTime.Value;
                    }
                }
            }
            else
		    {
                // Two imported orders: if the kept RX code contains the discarded one as a
                // substring, it is simply replaced. Otherwise the old code moves to
                // AltPharmacyRXCode before the discarded order's identifiers are taken.
                if (keepOrder.PharmacyRXCode.Contains(discardOrder.PharmacyRXCode))
                {
                    keepOrder.PharmacyRXCode = discardOrder.PharmacyRXCode;
                    keepOrder.PharmacyUniqueId = discardOrder.PharmacyUniqueId;
                }
                else
                {
					keepOrder.AltPharmacyRXCode = keepOrder.PharmacyRXCode;
                    keepOrder.PharmacyRXCode = discardOrder.PharmacyRXCode;
                    keepOrder.PharmacyUniqueId = discardOrder.PharmacyUniqueId;
                    keepOrder.HashCode = discardOrder.HashCode;
                    if (!string.IsNullOrWhiteSpace(discardOrder.BarCode))
                    {
                        if (!string.IsNullOrWhiteSpace(keepOrder.BarCode))
							keepOrder.AltBarCode = keepOrder.BarCode + (string.IsNullOrWhiteSpace(keepOrder.AltBarCode) ? "" : "," + keepOrder.AltBarCode);
                        keepOrder.BarCode = discardOrder.BarCode;
                    }
                }
                
                // The descriptive fields and the end date always come from the discarded order in
                // this branch.
                keepOrder.Description = discardOrder.Description;
				keepOrder.Instructions = discardOrder.Instructions;
                keepOrder.DrugForm = discardOrder.DrugForm;
                keepOrder.DrugStrength = discardOrder.DrugStrength;

                keepOrder.EndDateTime = discardOrder.EndDateTime;

				//Propagate to merged order if discarded order has review attributes set
				if (discardOrder.ReviewStatus == TreatmentReview.ReviewStatus.Pending && discardOrder.ReviewType != TreatmentReview.ReviewType.None)
				{
                    // A pending review with a type carries over to the kept order. In every other
                    // case the kept order's review status is cleared.
                    keepOrder.InitReviewStatus(discardOrder.ReviewType, true);
				}
				else
				{
                    keepOrder.ClearReviewStatus();
				}
		    }

            // Schedules are paired by position after sorting. Only ManualToImported copies
            // schedule content, but both types build the map from discarded to kept schedule GUID,
            // so discarded schedules [d1, d2] and kept schedules [k1, k2] give {d1→k1, d2→k2} for
            // re-pointing copied results.
            IList<TreatmentSchedule> keepSource = keepOrder.TreatmentSchedule.GetSortedList();
            IList<TreatmentSchedule> discardSource = discardOrder.TreatmentSchedule.GetSortedList();

            int max = discardSource.Count;

            var guidMap = new Dictionary<Guid, Guid>();

            for (int i = 0; i < max; i++)
            {
                if (mergeType == MergeType.ManualToImported)
                {
                    CopySchedule(discardSource[i], keepSource[i]);
                }

                guidMap[discardSource[i].GUID] = keepSource[i].GUID;
            }

            return guidMap;
        }

        /// <summary>
        /// Copies timing and dosage fields only. The destination keeps its own GUID, which the
        /// schedule map relies on.
        /// </summary>
        static void CopySchedule(TreatmentSchedule source, TreatmentSchedule dest)
        {
            dest.Daily = source.Daily;
            dest.Dosage = source.Dosage;
            dest.Monday = source.Monday;
            dest.Tuesday = source.Tuesday;
            dest.Wednesday = source.Wednesday;
            dest.Thursday = source.Thursday;
            dest.Friday = source.Friday;
            dest.Saturday = source.Saturday;
            dest.Sunday = source.Sunday;
            dest.NNumberOfDays = source.NNumberOfDays;
            dest.ReminderMinutes = source.ReminderMinutes;
            dest.Time = source.Time;
            dest.TimeEnd = source.TimeEnd;
            dest.UseNNumberOfDays = source.UseNNumberOfDays;
        }

        /// <summary>
        /// A savable order is committed and saved. The returned instance is what Save produced,
        /// though FinishMerge ignores it.
        /// </summary>
        static Treatment SaveTreatment(Treatment treatment)
        {
            if (treatment != null && treatment.IsSavable)
            {
                treatment.ApplyEdit();

                treatment = (treatment as MedicationTreatment).Save();
                    
            }
            // in case we did not save the object, check if we can execute a command if needed
            else if ((treatment as MedicationTreatment).CommandToExecute != null)
            {
                    // An order with no savable edits still has its attached command list executed
                    // through the data portal, so merge commands on an unchanged kept order still
                    // run.
                    DataPortal.Execute((treatment as MedicationTreatment).CommandToExecute);
            }

            return treatment;
        }

        #endregion

        #region Previoulsy ENGINEIMPL

        /// <summary>
        /// Returns null when there is no admins data source or every row is checked. Otherwise it
        /// returns the GUIDs of the unchecked results, which FinishMerge deletes.
        /// </summary>
        private IEnumerable<Guid> GetUnselectedMedPassResults()
		{
			var source = grdAdmins.DataSource as IEnumerable<TreatmentResultInfoEx>;

			if (source != null)
			{
				if (source.Any(r => !r.Selected) == false)
					return null;
			}

			return source?.Where(r => !r.Selected).Select(r => r.ResultInfo.GUID).ToList();
        }

		private void OnFinishMerge(object sender, EventArgs e)
		{
			// The Finished button also carries DialogResult.OK, but FinishMerge sets it itself
			// after a successful save.
			FinishMerge(MedPassResults.Both, GetUnselectedMedPassResults());
		}

		/// <summary>
		/// The inventory prompt appears only when the discarded order tracks inventory and at least
		/// one of the two quantities is non-zero. Cancelling it, or choosing nothing, returns
		/// before anything is changed. If it does not appear, voBoth stays Unknown and no inventory
		/// command or message follows.
		/// </summary>
		private void FinishMerge(MedPassResults selectedMedPassResults, IEnumerable<Guid> unselectedMedPassResults = null)
		{
			var voBoth = MessageBoxCombineInventories.SelectedInventoryValue.Unknown;
			decimal countKeep = default(decimal);
			decimal countDisc = default(decimal);

		    var mergeData = new TreatmentMergedCommand.MergeData
		    {
		        ImportedOrder = TreatmentMergedCommand.MergeOrder.FromTreatment(_medToKeep),
		        ManuallyEnteredOrder = TreatmentMergedCommand.MergeOrder.FromTreatment(_medToDiscard)
		    };

		    if (_medToDiscard.TrackInventory)
			{
				var discInv = _medToDiscard.GetInventory();
				var keepInv = _medToKeep.GetInventory();

				countDisc = discInv?.CurrentQuantity ?? decimal.Zero;
				countKeep = keepInv?.CurrentQuantity ?? decimal.Zero;

				if (countDisc != decimal.Zero || countKeep != decimal.Zero)
				{
					var dlg = new MessageBoxCombineInventories(countDisc, countKeep);

					if (dlg.ShowDialog(this) == DialogResult.Cancel || dlg.SelectedValue == MessageBoxCombineInventories.SelectedInventoryValue.Unknown)
						return;

					voBoth = dlg.SelectedValue;
				}
			}

			try
			{

                // Runs before any command is built, so the in-memory orders already hold merged
                // values if a later step throws.
                var treatmentsMap = MergeMedicationTreatment(_medToKeep, _medToDiscard, _mergeType);
                                
                var sessionCommands = new SessionCommandList();
			    // The discarded order is moved to the dummy patient rather than deleted.
			    sessionCommands.Add(TreatmentMergedCommand.MoveTreatmentToDummyPatient(_medToDiscard.GUID, MedicationMergingHelper.DummyPatientGuid));

				if (_medToDiscard.RequestGuid != null)
					sessionCommands.Add(TreatmentMergedCommand.ReAssignRequests(_medToDiscard.GUID, _medToKeep.GUID));

		        sessionCommands.Add(TreatmentMergedCommand.ReAssignDocuments(_medToDiscard.GUID, _medToKeep.GUID));

                decimal OnHand = 0.0M;
                // With 5 on hand for the discarded order and 3 for the kept one: Imported leaves 3
                // with no command. Manual logs +2, giving 5. Zero logs -3, giving 0. Combine
                // copies the transactions, giving 8.
                switch (voBoth)
				{
					case MessageBoxCombineInventories.SelectedInventoryValue.Imported:
						OnHand = countKeep;
						break;
					case MessageBoxCombineInventories.SelectedInventoryValue.Manual:
					case MessageBoxCombineInventories.SelectedInventoryValue.Zero:
						var amount = (voBoth == MessageBoxCombineInventories.SelectedInventoryValue.Manual) ? (countDisc - countKeep) : 0 - countKeep;
                        
                        sessionCommands.Add(new MergeMedInventoryLogCommand
                            {
                                Amount = amount,
                                EntryDateTime = DateTime.Now,
                                TreatmentGuid = _medToKeep.GUID
                            });

                        OnHand = countKeep + amount;
						break;
					case MessageBoxCombineInventories.SelectedInventoryValue.Combine:
                        // copy over transactions here
                        sessionCommands.Add(TreatmentMergedCommand.CopyTreatmentInventoryTransactions(_medToDiscard.GUID, _medToKeep.GUID, UserIdentity.LoggedInUser.ContactGUID));

                        OnHand = countDisc + countKeep;
						break;
				}

				// The delete command is added only when at least one administration was unchecked.
				if (unselectedMedPassResults != null && unselectedMedPassResults.Any())
				{
                    sessionCommands.Add(TreatmentMergedCommand.DeleteTreatmentResults(unselectedMedPassResults));
				}

				// Every value FinishMerge receives here is Both, so results are always copied,
				// mapped onto the kept order's schedules through treatmentsMap.
				if (selectedMedPassResults < MedPassResults.Unknown)
				{
					//Add TreatmentResult entries into one med ( no matter which gets saved )
                    sessionCommands.Add(TreatmentMergedCommand.CopyTreatmentResults(_medToDiscard.GUID, _medToKeep.GUID, treatmentsMap, (int)selectedMedPassResults));
				}

                //OnHand has no changes for "unknown", so do not give this a popup
                if (voBoth != MessageBoxCombineInventories.SelectedInventoryValue.Unknown)
                {
                    // Shown before saving, with the parent form as owner, only when an inventory
                    // choice was made.
                    MessageBoxOK.ShowMessageBox("Information", $"Current inventory for this med is: {OnHand.ToString("F01")}", this.ParentForm);
                }               

                // Any merge type other than ManualToImported is logged as FlipImported.
                var mergeType = _mergeType == MergeType.ManualToImported ? TreatmentMergedCommand.MergeType.ManualToImported : TreatmentMergedCommand.MergeType.FlipImported;

                sessionCommands.Add(TreatmentMergedCommand.Log(_medToDiscard.GUID, _medToDiscard.Description, _medToKeep.GUID, _medToKeep.Description, UserIdentity.LoggedInUser.ContactGUID, _medToKeep.PatientGuid, mergeType, mergeData));

                // The whole command list travels with the kept order and is run when SaveTreatment
                // handles that order.
                _medToKeep.CommandToExecute = sessionCommands;

                // The discarded order is saved first, then the kept order carrying the commands.
                SaveTreatment(_medToDiscard);
                SaveTreatment(_medToKeep);

				DialogResult = DialogResult.OK;
				Close();
			}
			catch (System.Exception)
			{
				// Exceptions reach the caller unchanged and the dialog stays open.
				throw;
			}
		}
        #endregion
    }
}
