/*
 * Adapts standing orders and treatments to one date-editing surface. Each subclass forwards dates,
 * override dates, override flags and property-change subscriptions to its wrapped business object,
 * while the cart Guid is kept only in the wrapper. A date picker calls CheckOverrideDate before
 * accepting a new date. The standing-order version accepts every date; the treatment version
 * checks the date against administration history and may ask the user to move it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;

using GalsaNex = DortaRex.GalsaNex;

namespace DortaRex.GalsaNex.Controls.Simple.Classes {
  public abstract class BaseObjectDatesWrapper {

    public abstract event PropertyChangedEventHandler PropertyChanged;

    public abstract DateTime StartDate { get; set; }

    public abstract DateTime EndDate { get; set; }

    public abstract DateTime? StartDateOverride { get; set; }

    public abstract DateTime? EndDateOverride { get; set; }

    public abstract Boolean IsStartDateOverridden { get; set; }

    public abstract Boolean IsEndDateOverridden { get; set; }

    public abstract Boolean IsManual { get; }

    public abstract Guid CartGuid { get; set; }

    /// <summary>
    /// Returns true when the entered date may stand. startDateEntry says whether newDate is a start
    /// or an end, and overridePicker receives any corrected value.
    /// </summary>
    public abstract Boolean CheckOverrideDate(Boolean startDateEntry, DateTime newDate, DateTimeOverridePicker overridePicker);
  }

  class StandingOrderDatesWrapper : BaseObjectDatesWrapper {

    private readonly StandingOrder _standingOrder;
    private Guid _cartGuid;

    /// <summary>
    /// Handlers are attached directly to the standing order's own event and stay there until
    /// removed through this wrapper.
    /// </summary>
    public override event PropertyChangedEventHandler PropertyChanged {
      add { _standingOrder.PropertyChanged += value; }
      remove { _standingOrder.PropertyChanged -= value;}
    }

    public override DateTime StartDate { get => _standingOrder.StartDate; set => _standingOrder.StartDate = value; }

    public override DateTime EndDate { get => _standingOrder.EndDate; set => _standingOrder.EndDate = value; }

    public override DateTime? StartDateOverride { get => _standingOrder.StartDateOverride; set => _standingOrder.StartDateOverride = value; }

    public override DateTime? EndDateOverride { get => _standingOrder.EndDateOverride; set => _standingOrder.EndDateOverride = value; }

    public override bool IsStartDateOverridden { get => _standingOrder.IsStartDateOverridden; set => _standingOrder.IsStartDateOverridden = value; }

    public override bool IsEndDateOverridden { get => _standingOrder.IsEndDateOverridden; set => _standingOrder.IsEndDateOverridden = value; }

    public override Guid CartGuid { get => _cartGuid; set => _cartGuid = value;}
    /// <summary>
    /// Counts as manual when the order is flagged manual or is not owned by the pharmacy.
    /// </summary>
    public override bool IsManual => (_standingOrder.IsManual || !_standingOrder.IsOwnedByPharmacy);

    public StandingOrderDatesWrapper(StandingOrder standingOrder, Guid cartGuid) {
      _standingOrder = standingOrder;
      _cartGuid = cartGuid;
    }

    /// <summary>
    /// No history check is made: every entered date is accepted unchanged.
    /// </summary>
    public override Boolean CheckOverrideDate(Boolean startDateEntry, DateTime newDate, DateTimeOverridePicker overridePicker) => true;
  }

  class TreatmentDatesWrapper : BaseObjectDatesWrapper {

    private readonly Treatment _treatment;
    private Guid _cartGuid;

    public override event PropertyChangedEventHandler PropertyChanged {
      add { _treatment.PropertyChanged += value; }
      remove { _treatment.PropertyChanged -= value; }
    }

    /// <summary>
    /// Reading throws InvalidOperationException when the treatment has no start time, because
    /// .Value is read from a nullable. EndDate behaves the same way.
    /// </summary>
    public override DateTime StartDate { get => _treatment.StartDateTime.Value; set => _treatment.StartDateTime = value; }

    public override DateTime EndDate { get => _treatment.EndDateTime.Value; set => _treatment.EndDateTime = value; }

    public override DateTime? StartDateOverride { get => _treatment.StartDateOverride; set => _treatment.StartDateOverride = value; }

    public override DateTime? EndDateOverride { get => _treatment.EndDateOverride; set => _treatment.EndDateOverride = value; }

    public override bool IsStartDateOverridden { get => _treatment.IsStartDateOverridden; set => _treatment.IsStartDateOverridden = value; }

    public override bool IsEndDateOverridden { get => _treatment.IsEndDateOverridden; set => _treatment.IsEndDateOverridden = value; }

    public override bool IsManual => _treatment.IsManual;

    public override Guid CartGuid { get => _cartGuid; set => _cartGuid = value;}

    public TreatmentDatesWrapper(Treatment treatment, Guid cartGuid) {
      _treatment = treatment;
      _cartGuid = cartGuid;
    }

    public override Boolean CheckOverrideDate(Boolean startDateEntry, DateTime newDate, DateTimeOverridePicker overridePicker) {
      // An unsaved treatment has no history to conflict with, so any date is accepted.
      if (_treatment.IsNew) return true;

      // For a start change the window runs from three months before the current start up to the
      // new start. For an end change it runs from the new end to five days past now; for example,
      // an end of 10 March checked on 12 March searches 10 to 17 March.
      var lookBack = startDateEntry ? _treatment.StartDateTime.Value.AddMonths(-3) : newDate;
      var lookahead = startDateEntry ? newDate : System.DateTime.Now.AddDays(5);

      // Both bounds are passed at midnight. For a start change the lower one is the day after
      // lookBack; for an end change it is lookBack's own day, so an end moved to day D at 14:30
      // searches from D 00:00.
      var resultList = _treatment.GetHistory(startDateEntry ? lookBack.Date.AddDays(1) : lookBack.Date, lookahead.Date);
      // These sentinels are replaced by the first result, and they are read only when resultList
      // is non-empty.
      var earliestResult = new DateTime(2999, 1, 1);
      var latestResult = new DateTime(1900, 1, 1);
      foreach (var result in resultList) {
        latestResult = latestResult < result.AdministeredTime ? result.AdministeredTime : latestResult;
        earliestResult = earliestResult > result.AdministeredTime ? result.AdministeredTime : earliestResult;
      }

      // A start change prompts whenever any administration falls in the window. An end change
      // prompts only when the latest administration is after the new end.
      if (resultList.Count > 0 && (startDateEntry || latestResult > newDate)) {
        DateTime newDateTime;
        string messageFormat;
        DateTime boundaryCheck;
        if (startDateEntry) {
          // The proposed start is the earliest administration truncated to its hour, so 08:45
          // gives 08:00 and that dose stays inside the order.
          newDateTime = new DateTime(earliestResult.Year, earliestResult.Month, earliestResult.Day, earliestResult.Hour, 0, 0);
          messageFormat = "Order has been administered {0} times before {1}, starting at {2} on {3}.\r\n\r\nSet Start Date to {3} {4} instead?";
          boundaryCheck = earliestResult;
        } else {
          // The proposed end is the hour of the latest administration plus one, so 14:37 gives
          // 15:00 and that dose falls before the end.
          newDateTime = new DateTime(latestResult.Year, latestResult.Month, latestResult.Day, latestResult.Hour, 0, 0).AddHours(1);
          messageFormat = "Order has been administered {0} times since {1}, most recently at {2} on {3}.\r\n\r\nSet End Date to {3} {4} instead?";
          boundaryCheck = latestResult;
        }
        // Placeholders are {0} the count, {1} the entered date, {2} the boundary administration
        // time, and {3} and {4} the proposed date and time.
        var message = String.Format(messageFormat, resultList.Count, newDate.ToShortDateString(), boundaryCheck.ToShortTimeString(), newDateTime.ToShortDateString(), newDateTime.ToShortTimeString());

        switch (GalsaNex.Controls.Forms.MessageBoxOKCancel.ShowMessageBox("Confirm New " + (startDateEntry ? "Start" : "End") + " Date", message, overridePicker.ParentForm, DialogResult.Yes, DialogResult.No, MessageBoxIcon.Question)) {
          case DialogResult.Yes:
            // For manual orders the correction becomes the picker's original value; for all others
            // it becomes the override value.
            if (IsManual) {
              overridePicker.OriginalValue = newDateTime;
            } else {
              overridePicker.OverrideValue = newDateTime;
            }
            return true;
          // Both No and Cancel reject the entry and leave the picker untouched.
          case DialogResult.No:
            return false;
          default: //  can only be cancel at this point
            return false;
        }
      } else {
        // No conflicting administration was found, so the entered date stands.
        return true;
      }
    }
  }

}
