/*
 * Shows one date of a BaseObjectDatesWrapper, either its start or its end, in the nested
 * DateTimePicker, and lets the user switch between the original date and an override date with the
 * pencil picture. Data flows both ways. Wrapper PropertyChanged events call UpdateDisplay, which
 * writes into the picker. Picker ValueChanged events write to OriginalValue or OverrideValue,
 * whose setters call UpdateDisplay again. The _loading flag stops each direction from echoing
 * back. The step-forward picture moves the date to a cycle boundary, and validation asks the
 * wrapper to check the date only after the user has edited or toggled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.Simple.Classes;
using DortaRex.GalsaNex.Objects;

namespace DortaRex.GalsaNex.Controls.Simple
{
	public partial class DateTimeOverridePicker : UserControl
	{
		private BaseObjectDatesWrapper _objectWrapper;
		private bool _enableValidate;
		/// <summary>
		/// True while UpdateDisplay writes the picker, so DpDateTimeValueChanged and
		/// ObjectWrapperPropertyChanged do not write the value straight back.
		/// </summary>
		private bool _loading;
		/// <summary>
		/// Tolerance, in days, for the remainder check in FindNextCycleDate.
		/// </summary>
		private static double _accuracy = 0.000000011574074074074074;

		public enum EntryType
		{
			StartDate = 1,
			EndDate = 2
		}

		public DateTimeOverridePicker()
		{
			InitializeComponent();
		}

		public EntryType DataEntryType
		{
			get
			{
				// Any caption not starting with "Start" counts as an end date, including the
				// designer default "Text:".
				return lblCaption.Text.StartsWith("Start")
						   ? EntryType.StartDate
						   : EntryType.EndDate;
			}
			set
			{

				lblCaption.Text = value == EntryType.StartDate
									  ? "Start:"
									  : "End:";

				// The caption decides DataEntryType, so step-forward visibility is recomputed
				// after it changes.
				UpdateControls();
			}
		}


		public BaseObjectDatesWrapper ObjectWrapper
		{
			get { return _objectWrapper; }
			set
			{
				if (_objectWrapper != null)
					_objectWrapper.PropertyChanged -= ObjectWrapperPropertyChanged;
				_objectWrapper = value;
				if (_objectWrapper != null)
				{
					// Removing before adding leaves exactly one subscription, even when the same
					// wrapper is assigned again.
					_objectWrapper.PropertyChanged -= ObjectWrapperPropertyChanged;
					_objectWrapper.PropertyChanged += ObjectWrapperPropertyChanged;
				}
				UpdateDisplay();
			}
		}

		private void UpdateControls()
		{

			bool cycleEnabled = EnvironmentInfo.FeatureList != null && EnvironmentInfo.FeatureList.CycleSettings;

			// Stepping to a cycle boundary is offered only for end dates, and only when the
			// cycle-settings feature is on.
			picStepForward.Visible = cycleEnabled && DataEntryType == EntryType.EndDate;

			if (!cycleEnabled && !picStepForward.Visible)
			{
				//Stretch dpDateTime to remove empty space in control layout
				dpDateTime.Width = dpDateTime.Width +
								   (Size.Width - dpDateTime.Location.X - dpDateTime.Width - 4) - 0;

			}
		}

		private void ObjectWrapperPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (!_loading)
				UpdateDisplay();
		}

		private void DateTimePickerLoad(object sender, EventArgs e)
		{
			SetFixedHeight();
		}

		public bool IsOverridden
		{
			get
			{
				// With no wrapper this is false, and the setter below does nothing.
				return _objectWrapper != null &&
					   ((DataEntryType == EntryType.StartDate &&
						 _objectWrapper.IsStartDateOverridden) ||
						(DataEntryType != EntryType.StartDate &&
						 _objectWrapper.IsEndDateOverridden));
			}
			set
			{
				if (_objectWrapper != null)
				{
					if (DataEntryType == EntryType.StartDate)
						_objectWrapper.IsStartDateOverridden = value;
					else
						_objectWrapper.IsEndDateOverridden = value;
					UpdateDisplay();
				}
			}
		}

		public DateTime OriginalValue
		{
			get
			{
				// With no wrapper this falls back to DateTime.Now.
				return _objectWrapper != null
						   ? (DataEntryType == EntryType.StartDate
								  ? _objectWrapper.StartDate
								  : _objectWrapper.EndDate)
						   : DateTime.Now;
			}
			set
			{
				if (_objectWrapper != null)
				{
					if (DataEntryType == EntryType.StartDate)
						_objectWrapper.StartDate = value;
					else
						_objectWrapper.EndDate = value;
					UpdateDisplay();
				}
			}
		}

		public DateTime? OverrideValue
		{
			get
			{
				return _objectWrapper != null
						   ? (DataEntryType == EntryType.StartDate
								  ? _objectWrapper.StartDateOverride
								  : _objectWrapper.EndDateOverride)
						   : (DateTime?)DateTime.Now;
			}
			set
			{
				if (_objectWrapper != null)
				{
					if (DataEntryType == EntryType.StartDate)
						_objectWrapper.StartDateOverride = value;
					else
						_objectWrapper.EndDateOverride = value;

					UpdateDisplay();
				}
			}
		}

		public bool TimePartVisible
		{
			get { return dpDateTime.TimePartVisible; }
			set { dpDateTime.TimePartVisible = value; }
		}

		private void UpdateDisplay()
		{
			try
			{
				_loading = true;
				if (_objectWrapper != null)
				{
					DateTime date = IsOverridden ? OverrideValue.Value : OriginalValue;
					// Dates before 1900 are not written, so the picker keeps whatever it showed
					// before.
					if (date.Year >= 1900)	// Prevent conversion error in datapicker control
						dpDateTime.Value = date;
					// The date part is editable only when overridden or manual; the pencil is
					// hidden for a manual date that is not overridden.
					dpDateTime.DatePartEnabled = IsOverridden || _objectWrapper.IsManual;
					picOverride.Visible = !_objectWrapper.IsManual || IsOverridden;
					if (IsOverridden)
					{
						BackColor = Color.Yellow;
						string toolTipText =
							"Value has been overridden." +
							"\r\nOriginal Value: " + OriginalValue.ToString(DateFormat.ShortDateTimeFormat);

						ttMain.SetToolTip(this, toolTipText);
						ttMain.SetToolTip(dpDateTime, toolTipText);
						ttMain.SetToolTip(lblCaption, toolTipText);
						ttMain.SetToolTip(picOverride, "Click to Revert to original Date.");
					}
					else
					{
						BackColor = Color.White;
						ttMain.SetToolTip(this, "");
						ttMain.SetToolTip(dpDateTime, "");
						ttMain.SetToolTip(lblCaption, "");
						ttMain.SetToolTip(picOverride, "Click to Override Date.");
					}

				}
			}
			finally
			{
				_loading = false;
			}
		}

		private void ToolTipMouseEnter(object sender, EventArgs e)
		{
			BaseControls.Base.FixToolTip(ttMain);
		}

		private void SetFixedHeight()
		{
			// Picker height plus its top margin on both sides, e.g. 22 + 5 * 2 = 32.
			Height = dpDateTime.Height + dpDateTime.Top * 2;
		}

		private void DateTimeOverridePickerResize(object sender, EventArgs e)
		{
			SetFixedHeight();
		}

		private void LblOverrideClick(object sender, EventArgs e)
		{
			// The setter flips the wrapper flag and UpdateDisplay reloads the picker with the
			// override or original date.
			IsOverridden = !IsOverridden;
			_enableValidate = true;
			dpDateTime.Focus();
		}

		private void DpDateTimeValueChanged(object sender, EventArgs e)
		{
			if (!_loading)
			{
				if (IsOverridden)
				{
					_enableValidate = true;
					OverrideValue = dpDateTime.Value;
				}
				else
				{
					// An edit to a non-overridden date is validated later only when the wrapper is
					// manual.
					_enableValidate = _objectWrapper != null && _objectWrapper.IsManual;
					OriginalValue = dpDateTime.Value;
				}
			}
		}

		public bool CheckOverrideDate()
		{
			// Expects ObjectWrapper to be set; passes whether this is the start date, plus the
			// picker's current value.
			if (IsOverridden || _objectWrapper.IsManual)
				return _objectWrapper.CheckOverrideDate(DataEntryType == EntryType.StartDate, dpDateTime.Value, this);
			return true;
		}

		private void DateTimeOverridePickerValidating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Runs only after a toggle, a step or an edit has set _enableValidate.
			if (_enableValidate && _objectWrapper != null)
				CheckOverrideDate();
		}

		private void OnStepForwardClick(object sender, EventArgs e)
		{
			DateTime newDate;
			switch (DataEntryType)
			{
				case EntryType.StartDate:
					newDate = FindNextCycleDate(CurrentCycleStartDate, dpDateTime.Value, true, false);
					break;
				case EntryType.EndDate:
					// End dates step from the current cycle's end and return it when the picked
					// date is not on a boundary; start dates always step whole cycles.
					newDate = FindNextCycleDate(CurrentCycleEndDate, dpDateTime.Value, true, true);
					break;
				default:
					throw new Exception("EntryType could have only two values: StartDate and EndDate.");
			}

			// A computed, non-manual date is put into override mode first, so the new date is
			// stored as the override value.
			if (_objectWrapper != null && !_objectWrapper.IsManual && !IsOverridden)
				IsOverridden = true;
			dpDateTime.Value = newDate;
			// Setting dpDateTime.Value suppresses its ValueChanged event, so the change is pushed
			// to the wrapper by hand.
			DpDateTimeValueChanged(this, EventArgs.Empty);
		}
		
		private DateTime CurrentCycleStartDate
		{
			get { return EnvironmentInfo.CurrentFacility.CyclesInfo.GetCurrentCycleStartDate(_objectWrapper.CartGuid); }
		}

		private DateTime CurrentCycleEndDate
		{
			get
			{
				DateTime date = CurrentCycleStartDate;
				// Start plus the cycle length, less one second; a 7-day cycle starting 1 March
				// 00:00 ends 7 March 23:59:59.
				date = date.AddDays(Objects.Business.AssistedLivingCenter.CyclesInfoHolder.AmountOfDaysInCycle);
				return date.AddSeconds(-1);
			}
		}

        /// <summary>
        /// Finds the next date marking a new cycle starting according to given
        /// start cycle date and variables sourcing timeline perspecive.
        /// </summary>
        /// <param name="currentCycleDate">Start of current cycle date.</param>
        /// <param name="currentDate">Date of variable.</param>
        /// <param name="moveForward">If to move forward or backward.</param>
        /// <param name="useCurrentCycleDate">
        /// If to use passed parameter <paramref name="currentCycleDate"/>
        /// as the beninging of the current cycle (if date passed does not align with the cycle
        /// boundries).
        /// </param>
        /// <returns>DateTime marking a new cycle starting.</returns>
        private static DateTime FindNextCycleDate(DateTime currentCycleDate, DateTime currentDate, bool moveForward, bool useCurrentCycleDate)
		{
			// When useCurrentCycleDate is set and currentDate lies off a boundary by more than the
			// tolerance, the cycle date itself is returned; Math.Abs covers negative remainders.
			if (Math.Abs((currentDate - currentCycleDate).TotalDays %
				Objects.Business.AssistedLivingCenter.CyclesInfoHolder.AmountOfDaysInCycle) > _accuracy && useCurrentCycleDate)
				return currentCycleDate;

			double cycleNum = (currentDate - currentCycleDate).TotalDays / Objects.Business.AssistedLivingCenter.CyclesInfoHolder.AmountOfDaysInCycle;
			// With a 7-day cycle and a 10-day difference, cycleNum is about 1.43; moving forward
			// truncates to 1 and adds 1, giving +14 days. A −3-day difference gives −0.43, which
			// truncates to 0, so it moves +7 days.
			int nextCycleNum = moveForward ? ((int)Math.Truncate(cycleNum) + 1) : ((int)Math.Ceiling(cycleNum) - 1);
			return currentCycleDate.AddDays(nextCycleNum * Objects.Business.AssistedLivingCenter.CyclesInfoHolder.AmountOfDaysInCycle);
		}
	}
}
