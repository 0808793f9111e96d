/*
 * Shows a list of treatment results in a read-only Telerik grid whose visible columns depend on
 * the kind of order. The designer builds every possible column once. Setting DisplayType picks the
 * visible set from a per-type list plus optional body-location and vital-sign columns, adds the
 * behavior intervention child relation for behavior types and inserts a leading image column.
 * Setting History binds the results, loads behavior interventions into the child template and
 * sizes the columns. DisplayBodyLocation, DisplayVitalResult and the vital sign names are read
 * only when DisplayType changes, so they are set first; CacheTheDrugForm runs in both setters, so
 * either order of DisplayType and History yields the quantity unit suffix used by the cell
 * formatting handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Utils;
using GalsaNex.Security;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Controls.Util.TypeConverters;

namespace DortaRex.GalsaNex.Controls {
  public partial class HistoryGrid : UserControl {

    #region Display Type Enum
    /// <summary>
    /// Values come from GetDisplayTypeFromTreatment and are consumed by the DisplayType setter,
    /// whose switch decides the visible columns.
    /// </summary>
    public enum HistoryDisplayType {
      /// <summary>None: A history tab will not be displayed.</summary>
      None = 0,

      /// <summary>MedicationTreatment: standard medication/treatment result (med pass).</summary>
      MedicationTreatment = 1,

      /// <summary>VitalSignTreatment: vital sign result, will display a VitalSignResults column.</summary>
      VitalSignTreatment = 2,

      /// <summary>SlidingScaleTreatment: medication/treatment result for a sliding-scale
      /// med.</summary>
      SlidingScaleTreatment = 3,

      /// <summary>PRNMedication: prn medication result, will display Reason and Outcome
      /// columns.</summary>
      PRNMedication = 4,

      /// <summary>PRNMedicationWithInterventions: prn medication result with
      /// interventions.</summary>
      PRNMedicationWithInterventions = 5,

      /// <summary>PRNVital: prn vital sign result, will display a Reason column and a
      /// VitalSignResults column.</summary>
      PRNVital = 6,

      /// <summary>PRNPhysicalTreatment: prn med/vs result, will display Reason and Outcome
      /// columns.</summary>
      PRNPhysicalTreatment = 7,

      /// <summary>BehaviorTreatment: behavior result.</summary>
      BehaviorTreatment = 8,

      /// <summary>PRNBehaviorTreatment: prn behavior result.</summary>
      PRNBehaviorTreatment = 9,

      /// <summary>
      /// MultipleOrders has no case in the DisplayType switch, so assigning it makes the setter
      /// throw.
      /// </summary>
      MultipleOrders = 10,

      ADLTreatment = 11,

      /// <summary>
      /// Chosen for PRN orders with code "A"; its column list has no scheduled time and no
      /// exception.
      /// </summary>
      PRNADLTreatment = 12,

      /// <summary>
      /// SingleOrder has no case in the DisplayType switch either, so assigning it makes the setter
      /// throw.
      /// </summary>
      SingleOrder = 13,

      /// <summary>
      /// Shares MedicationTreatment's column list and sets _isMed, so CacheTheDrugForm treats lab
      /// results like medications.
      /// </summary>
      LabTreatment = 14,

      PRNLabTreatment = 15,
    }
    #endregion

    #region Private Fields
    /// <summary>
    /// Starts as None, so the first assignment of any other type runs the full DisplayType setter.
    /// </summary>
    private HistoryDisplayType _displayType;
    private bool _displayBodyLocation;
    private bool _displayVitalResult;
    private string _vitalSignName;
    private string _vitalSignName2;
    private string _vitalSignName3;
    private string _vitalSignName4;
    private string _vitalSignName5;
    private string _vitalSignName6;
    /// <summary>
    /// Also read by the DisplayType setter through PrepareInterventionsData and CacheTheDrugForm.
    /// </summary>
    private IEnumerable<TreatmentResultInfo> _history;
    /// <summary>
    /// True only when the type is a med and the first result's medication has GiveUnits; gates the
    /// suffix in HistoryGridViewOnViewCellFormatting.
    /// </summary>
    private bool _needToShowUnits;
    private List<BehaviorTreatmentResultIntervention> _interventions = new List<BehaviorTreatmentResultIntervention>();
    /// <summary>
    /// Must equal the designer Name of the quantity column for the unit suffix to be applied.
    /// </summary>
    public string DOSAGE_COLUMN_NAME = "DosesGiven";

    /// <summary>
    /// Name of Grid's column with PC name. If == null then PC column doesn't exists
    /// </summary>
    private string PCNAME_COLUMN_NAME;

    /// <summary>
    /// cached drug form, used for formatting the quantity display
    /// </summary>
    private string _drugForm;

    // flag for whether this is a med or a vital sign; used to show/hide drug form
    private bool _isMed;
    #endregion

    #region Constructor

    /// <summary>
    /// Builds the designer columns, wires the witness converter, optionally adds the PC Name column
    /// and sorts by administered time.
    /// </summary>
    public HistoryGrid() {
      InitializeComponent();

      // The witness column is bound to "this", so the converter receives the whole
      // TreatmentResultInfo and can fall back from WitnessName to a user lookup; sorting uses the
      // converted text.
      colWitnessName.DataTypeConverter = new WitnessGuidToFullNameStringConverter();
      colWitnessName.UseDataTypeConverterWhenSorting = true;

      // The PC Name column exists only for users with ViewHistory while online. Otherwise
      // PCNAME_COLUMN_NAME stays null and the visibility pass has no extra column to keep.
      if(UserIdentity.LoggedInUser.IsAllowed(SecurityRight.ViewHistory) && !OfflineMonitor.CurrentlyOffline) {
        // The "this" argument matches the witness column's binding, and
        // SessionGuidToPCNameStringConverter expects the whole result object so it can read
        // SessionGuid and IsOfflineResult.
        var column = RadGridViewHelper.AddGridTextColumn(historyGridView, "this", "PC Name", 100, ContentAlignment.MiddleLeft);
        column.DataTypeConverter = new SessionGuidToPCNameStringConverter();
        column.UseDataTypeConverterWhenSorting = true;
        column.MaxWidth = 300;
        column.MinWidth = 80;
        // Remembered so the visibility pass in DisplayType keeps this column shown for every
        // display type that reaches it.
        PCNAME_COLUMN_NAME = column.Name;
      }

      // Descending AdministeredTime puts the latest administration at the top of the master view.
      var descriptor = new SortDescriptor {PropertyName = "AdministeredTime", Direction = System.ComponentModel.ListSortDirection.Descending};
      historyGridView.MasterTemplate.SortDescriptors.Add(descriptor);
      ControlsCommon.FixGridDateFormats(historyGridView, DateFormat.ShortDateTimeFormat);
    }
    #endregion

    #region Helper Classes

    /// <summary>
    /// Turns a bound TreatmentResultInfo into the witness text shown in the WitnessName column.
    /// </summary>
    private class WitnessGuidToFullNameStringConverter : PrintableDataTypeConverter {
      public WitnessGuidToFullNameStringConverter() {
        DestinationType = typeof(string);
      }
      /// <summary>
      /// Only conversion to string is offered, matching the DestinationType set in the constructor.
      /// </summary>
      public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
        return DestinationType == destinationType;
      }

      /// <summary>
      /// Non-results or other target types pass through unchanged. A stored WitnessName wins; only
      /// when it is null or empty and WitnessGuid is set is the user fetched from DataCache, e.g.
      /// first "A" and last "B" give "A B", and a user not found gives a single space. With no
      /// witness GUID, the null or empty WitnessName itself is returned.
      /// </summary>
      public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
        var result = value as TreatmentResultInfo;
        if(destinationType == DestinationType && result != null) {
          if(result.WitnessGuid.HasValue && String.IsNullOrEmpty(result.WitnessName)) {
            var user = Util.DataCache.GetUser(result.WitnessGuid.Value);
            return user?.FirstName + " " + user?.LastName;
          } else {
            return result.WitnessName;
          }
        }
        return value;
      }
    }

    /// <summary>
    /// Turns a bound TreatmentResultInfo into the PC name of the session that recorded it.
    /// </summary>
    private class SessionGuidToPCNameStringConverter : PrintableDataTypeConverter {
      public SessionGuidToPCNameStringConverter() {
        DestinationType = typeof(string);
      }

      public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
        return DestinationType == destinationType;
      }

      /// <summary>
      /// Offline always gives an empty string, without any lookup. Online, a result with a known
      /// session shows the PC name, a space and, for results recorded offline, an asterisk, e.g.
      /// "WS1 *" or "WS1 "; a null IsOfflineResult counts as not offline. Results without a
      /// session, or with a session not found in DataCache, return the input value itself.
      /// </summary>
      public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
        if(OfflineMonitor.CurrentlyOffline) {
          return string.Empty;
        }

        var result = value as TreatmentResultInfo;

        if(destinationType == DestinationType && result != null) {
          if(result.SessionGuid.HasValue) {
            var session = Util.DataCache.GetSessionInfo(result.SessionGuid.Value);

            if(session != null) {
              string pad = result.IsOfflineResult.GetValueOrDefault() ? "*" : string.Empty;
              return session?.PCName + " " + pad;
            }
          }
        }

        return value;
      }
    }
    #endregion

    #region Properties

    #region Read-Write Fields

    /// <summary>
    /// Will the grid diplay the body location of medications? This is a property so we can turn
    /// it off in logistics.
    /// </summary>
    public bool DisplayBodyLocation {
      // Read only by the DisplayType setter when the type changes, which then appends
      // BodyLocationCode to the visible columns; set it before DisplayType.
      get { return _displayBodyLocation; }
      set { _displayBodyLocation = value; }
    }

    /// <summary>
    /// Will the grid diplay the vital sign?
    /// </summary>
    public bool DisplayVitalResult {
      // Like DisplayBodyLocation, read only on a change of DisplayType; it adds VitalSignResults,
      // and columns 2 to 6 when their names are set.
      get { return _displayVitalResult; }
      set { _displayVitalResult = value; }
    }

    /// <summary>
    /// Name of the vital sign results column
    /// </summary>
    public string VitalSignName {
      // Header of the first vital column, applied on a type change; an empty name gives "Data".
      get { return _vitalSignName; }
      set { _vitalSignName = value; }
    }

    /// <summary>
    /// VitalSignName2 to VitalSignName6 rename their columns and, with DisplayVitalResult, make
    /// them visible; all are read only when DisplayType changes.
    /// </summary>
    public string VitalSignName2 {
      get { return _vitalSignName2; }
      set { _vitalSignName2 = value; }
    }

    public string VitalSignName3 {
      get { return _vitalSignName3; }
      set { _vitalSignName3 = value; }
    }

    public string VitalSignName4 {
      get { return _vitalSignName4; }
      set { _vitalSignName4 = value; }
    }

    public string VitalSignName5 {
      get { return _vitalSignName5; }
      set { _vitalSignName5 = value; }
    }

    public string VitalSignName6 {
      get { return _vitalSignName6; }
      set { _vitalSignName6 = value; }
    }


    /// <summary>
    /// a list of medication or treatment results.  Setting this will display the associated
    /// data rows in the control.
    /// </summary>
    public IEnumerable<TreatmentResultInfo> History {
      get { return _history; }
      set {
        _history = value;
        // Runs before rebinding so the unit flag matches the new results; it only finds units once
        // DisplayType has set _isMed.
        CacheTheDrugForm();

        // Both grids are unbound first; the child template gets its new source before the master
        // is bound to _history.
        interventionTemplate1.Rows.Clear();
        interventionTemplate1.DataSource = null;
        historyGridView.Rows.Clear();
        historyGridView.DataSource = null;

        PrepareInterventionsData();

        historyGridView.DataSource = _history;

        // Every column, visible or not, gets BestFit, walking from the last index down to 0.
        for(int index = historyGridView.Columns.Count; index > 0; index--) {
          historyGridView.Columns[index-1].BestFit();
        }

        // After clearing the selection, the last entry of Rows becomes current; with no rows,
        // nothing is made current.
        historyGridView.ClearSelection();
        if(historyGridView.RowCount > 0) {
          historyGridView.Rows[historyGridView.RowCount-1].IsCurrent=true;
        }

        historyGridView.Refresh();
      }
    }
    #endregion

    #region Read-only properties
    /// <summary>
    /// Clears _interventions, then binds the child template only when results exist. For behavior
    /// types it collects each result's GUID and queries interventions for them, skipping the query
    /// when there are none; for every other type the query gets an empty GUID list. With _history
    /// null, the child template keeps whatever source it had.
    /// </summary>
    private void PrepareInterventionsData() {      
      _interventions.Clear();
      List<Guid> guids = new List<Guid>();
      if(_history != null) {
        if((DisplayType == HistoryDisplayType.BehaviorTreatment) || (DisplayType == HistoryDisplayType.PRNBehaviorTreatment)) {
          foreach(var res in _history) {
            guids.Add(res.GUID);
          }
          if(guids.Count > 0) {
            interventionTemplate1.DataSource = BehaviorTreatmentResultInterventions.GetByTreatmentResults(guids);
          }
        } else {
          interventionTemplate1.DataSource = BehaviorTreatmentResultInterventions.GetByTreatmentResults(guids);
        }
      }
    }
    /// <summary>returns a reference to the control's RadGridView object</summary>
    public RadGridView Grid {
      get { return historyGridView; }
    }

    /// <summary>
    /// set this to one of HistoryDisplayType to change the columns being displayed
    /// </summary>
    public HistoryDisplayType DisplayType {
      get { return _displayType; }
      set {
        // Setting the same type again does nothing, so later changes to DisplayBodyLocation,
        // DisplayVitalResult or the vital sign names take effect only on a later change of type.
        if(_displayType != value) {
          string[] dispColumns = null;

          _displayType = value;
          // Groups and any behavior relation from the previous type are removed; only the behavior
          // cases add the relation back.
          historyGridView.MasterTemplate.GroupDescriptors.Clear();
          ClearMasterChildRelations();

          PrepareInterventionsData();

          // Reset here and set again only by the med and lab cases; CacheTheDrugForm below reads
          // it.
          _isMed = false;

          // Each case lists column Names from the designer, not header texts; WitnessName is the
          // witness column's Name. PRN types omit ScheduledTimeAsString, and the PRN med, lab and
          // vital cases show Exception only when the facility allows exceptions for PRN. None,
          // MultipleOrders and SingleOrder have no case and leave dispColumns null.
          switch(_displayType) {

            case HistoryDisplayType.BehaviorTreatment:
              dispColumns = new[] {
                "ScheduledTimeAsString", "AdministeredTime", "NurseFullName", "Exception", "Results", "DosesGiven", "AdditionalComments", "WitnessName"
              };
              // Behavior results, scheduled and PRN, get the child relation to their interventions.
              BuildMasterChildRelaitions();
              break;

            case HistoryDisplayType.PRNBehaviorTreatment:
              dispColumns = new[] {
                "AdministeredTime", "NurseFullName", "Exception", "Results", "DosesGiven", "AdditionalComments", "WitnessName"
              };
              BuildMasterChildRelaitions();
              break;

            case HistoryDisplayType.MedicationTreatment:
            case HistoryDisplayType.LabTreatment:
              dispColumns = new[] {
                "ScheduledTimeAsString", "AdministeredTime", "NurseFullName", "Exception", "AdditionalComments", "WitnessName"
              };
              _isMed = true;
              break;

            case HistoryDisplayType.VitalSignTreatment:
              dispColumns = new[] {
                "ScheduledTimeAsString", "AdministeredTime", "NurseFullName", "Exception", "VitalSignResults", "VitalSignResults2",
                "VitalSignResults3", "VitalSignResults4", "VitalSignResults5", "VitalSignResults6", "AdditionalComments", "WitnessName"
              };
              break;

            case HistoryDisplayType.SlidingScaleTreatment:
              dispColumns = new[] {
                "ScheduledTimeAsString", "AdministeredTime", "NurseFullName", "Exception", "DosesGiven", "AdditionalComments", "WitnessName"
              };
              _isMed = true;
              break;

            case HistoryDisplayType.PRNMedication:
            case HistoryDisplayType.PRNLabTreatment:
              if(EnvironmentInfo.CurrentFacility.AllowExceptionForPRN) {
                dispColumns = new[] {
                  "AdministeredTime", "NurseFullName", "Exception", "ReasonGiven", "DosesGiven", "CompletionResults", "AdditionalComments", "WitnessName"
                };
              } else {
                dispColumns = new[] {
                  "AdministeredTime", "NurseFullName", "ReasonGiven", "DosesGiven", "CompletionResults", "AdditionalComments", "WitnessName"
                };
              }
              _isMed = true;
              break;

            case HistoryDisplayType.PRNMedicationWithInterventions:
              if(EnvironmentInfo.CurrentFacility.AllowExceptionForPRN) {
                dispColumns = new[] {
                  "AdministeredTime", "NurseFullName", "Exception", "ReasonGiven", "DosesGiven", "CompletionResults", "AdditionalComments", "WitnessName", "Interventions"
                };
              } else {
                dispColumns = new[] {
                  "AdministeredTime", "NurseFullName", "ReasonGiven", "DosesGiven", "CompletionResults", "AdditionalComments", "WitnessName", "Interventions"
                };
              }
              _isMed = true;
              break;

            case HistoryDisplayType.PRNVital:
              dispColumns = EnvironmentInfo.CurrentFacility.AllowExceptionForPRN
                              ? new[] {
                                "AdministeredTime", "NurseFullName", "Exception", "ReasonGiven",
                                "VitalSignResults", "VitalSignResults2", "VitalSignResults3", "VitalSignResults4", "VitalSignResults5", "VitalSignResults6",
                                "AdditionalComments", "WitnessName"
                                }
                              : new[] {
                                "AdministeredTime", "NurseFullName", "ReasonGiven", "VitalSignResults","VitalSignResults2",
                                "VitalSignResults3", "VitalSignResults4", "VitalSignResults5", "VitalSignResults6", "AdditionalComments", "WitnessName"
                                };
              break;

            case HistoryDisplayType.PRNPhysicalTreatment:
              dispColumns = new[] {
                "AdministeredTime", "NurseFullName", "ReasonGiven", "CompletionResults", "AdditionalComments", "WitnessName"
              };
              break;

            case HistoryDisplayType.ADLTreatment:
              dispColumns = new[] {
                "ScheduledTimeAsString", "AdministeredTime", "NurseFullName",
                "Exception", "AdditionalComments", "MoreOrLess", "WitnessName"
              };
              break;

            case HistoryDisplayType.PRNADLTreatment:
              dispColumns = new[] {
                "AdministeredTime", "NurseFullName", "AdditionalComments",
                "MoreOrLess", "WitnessName"
              };
              break;
          }

          CacheTheDrugForm();

          // Optional columns go to the end of the list, but the list is only searched, so their
          // place in the grid still follows the designer's column order.
          if(_displayBodyLocation && dispColumns != null) {
            var newDispColumns = new string[dispColumns.Length+1];
            Array.Copy(dispColumns, newDispColumns, dispColumns.Length);
            newDispColumns[newDispColumns.Length-1] = "BodyLocationCode";
            dispColumns = newDispColumns;
          }

          // VitalSignResults is added only if the type's list lacks it, e.g. MedicationTreatment
          // with DisplayVitalResult true gains it; the vital sign types already list all six.
          if(_displayVitalResult && dispColumns != null && Array.IndexOf(dispColumns, "VitalSignResults") < 0) {
            var newDispColumns = new string[dispColumns.Length+1];
            Array.Copy(dispColumns, newDispColumns, dispColumns.Length);
            newDispColumns[newDispColumns.Length-1] = "VitalSignResults";
            dispColumns = newDispColumns;
          }

          // Columns 2 to 6 are added only when their name is set: with VitalSignName2 "Pulse" and
          // VitalSignName3 empty, a medication list gains VitalSignResults2 but not
          // VitalSignResults3.
          if(_displayVitalResult && !String.IsNullOrEmpty(_vitalSignName2) && dispColumns != null && Array.IndexOf(dispColumns, "VitalSignResults2") < 0) {
            var newDispColumns = new string[dispColumns.Length+1];
            Array.Copy(dispColumns, newDispColumns, dispColumns.Length);
            newDispColumns[newDispColumns.Length-1] = "VitalSignResults2";
            dispColumns = newDispColumns;
          }

          if(_displayVitalResult && !String.IsNullOrEmpty(_vitalSignName3) && dispColumns != null && Array.IndexOf(dispColumns, "VitalSignResults3") < 0) {
            var newDispColumns = new string[dispColumns.Length+1];
            Array.Copy(dispColumns, newDispColumns, dispColumns.Length);
            newDispColumns[newDispColumns.Length-1] = "VitalSignResults3";
            dispColumns = newDispColumns;
          }

          if(_displayVitalResult && !String.IsNullOrEmpty(_vitalSignName4) && dispColumns != null && Array.IndexOf(dispColumns, "VitalSignResults4") < 0) {
            var newDispColumns = new string[dispColumns.Length+1];
            Array.Copy(dispColumns, newDispColumns, dispColumns.Length);
            newDispColumns[newDispColumns.Length-1] = "VitalSignResults4";
            dispColumns = newDispColumns;
          }

          if(_displayVitalResult && !String.IsNullOrEmpty(_vitalSignName5) && dispColumns != null && Array.IndexOf(dispColumns, "VitalSignResults5") < 0) {
            var newDispColumns = new string[dispColumns.Length+1];
            Array.Copy(dispColumns, newDispColumns, dispColumns.Length);
            newDispColumns[newDispColumns.Length-1] = "VitalSignResults5";
            dispColumns = newDispColumns;
          }

          if(_displayVitalResult && !String.IsNullOrEmpty(_vitalSignName6) && dispColumns != null && Array.IndexOf(dispColumns, "VitalSignResults6") < 0) {
            var newDispColumns = new string[dispColumns.Length+1];
            Array.Copy(dispColumns, newDispColumns, dispColumns.Length);
            newDispColumns[newDispColumns.Length-1] = "VitalSignResults6";
            dispColumns = newDispColumns;
          }

          // The first vital column falls back to "Data" when unnamed, while columns 2 to 6 keep
          // whatever header they last had when their name is empty.
          if(!String.IsNullOrEmpty(VitalSignName)) {
            historyGridView.Columns["VitalSignResults"].HeaderText = VitalSignName;
          } else {
            historyGridView.Columns["VitalSignResults"].HeaderText = "Data";
          }

          if(!String.IsNullOrEmpty(VitalSignName2)) {
            historyGridView.Columns["VitalSignResults2"].HeaderText = VitalSignName2;
          }

          if(!String.IsNullOrEmpty(VitalSignName3)) {
            historyGridView.Columns["VitalSignResults3"].HeaderText = VitalSignName3;
          }
          
          if(!String.IsNullOrEmpty(VitalSignName4)) {
            historyGridView.Columns["VitalSignResults4"].HeaderText = VitalSignName4;
          }

          if(!String.IsNullOrEmpty(VitalSignName5)) {
            historyGridView.Columns["VitalSignResults5"].HeaderText = VitalSignName5;
          }

          if(!String.IsNullOrEmpty(VitalSignName6)) {
            historyGridView.Columns["VitalSignResults6"].HeaderText = VitalSignName6;
          }
          
          // Reached for types without a case; by then _displayType, the relations and the headers
          // above have already been changed.
          if(dispColumns == null) {
            throw new NullReferenceException("dispColumns");
          }

          // Every column not in the list is hidden except the PC Name column; when
          // PCNAME_COLUMN_NAME is null, every unlisted column is hidden, including the previous
          // IsUpdatedLabel column.
          for(var index = historyGridView.Columns.Count-1; index >= 0; index--) {
            var column = historyGridView.Columns[index];
            if(Array.IndexOf(dispColumns, column.Name) < 0) {
              column.IsVisible = !String.IsNullOrWhiteSpace(PCNAME_COLUMN_NAME) && PCNAME_COLUMN_NAME == column.Name;
            } else {
              column.IsVisible = true;
            }
          }

          // The image column is inserted after the visibility pass, so that pass does not hide it,
          // and it is placed first. The one an earlier type inserted is removed first.
          var OFFLINEField = new GridViewImageColumn("IsUpdatedLabel") {
            HeaderText = String.Empty,
            MinWidth = 22,
            ImageAlignment = ContentAlignment.MiddleCenter
          };

          historyGridView.Columns.Remove("IsUpdatedLabel");
          historyGridView.Columns.Insert(0, OFFLINEField);

        }
      }
    }
    #endregion
    #endregion

    // cache the drug form so we can apply it later for display
    private void CacheTheDrugForm() {

      // The flag is cleared on every call, but _drugForm keeps its last text; that text is only
      // read while the flag is true.
      _needToShowUnits = false;
      if(!_isMed || _history == null) {
        return;
      }

      // Only the first result's treatment is looked up, so every row shows the same units.
      var firstUse = _history.FirstOrDefault();
      if(firstUse == null) {
        return;
      }

      // Non-medication treatments or IDs not found leave the flag false.
      var treatment = TreatmentList.GetByID(firstUse.TreatmentGUID)?.GetItem() as MedicationTreatment;
      if(treatment == null) {
        return;
      }

      if(!String.IsNullOrWhiteSpace(treatment.GiveUnits)) {
        _needToShowUnits = true;
     
        // The leading space separates number and unit in the formatted quantity, e.g. GiveUnits
        // "tablet" gives "2.5 tablet".
        _drugForm = " "+treatment.GiveUnits;
      }

    }
    #region Private Functions

    /// <summary>
    /// Removes the behavior child template and relation; it runs on every type change, before the
    /// switch.
    /// </summary>
    private void ClearMasterChildRelations() {
      historyGridView.MasterTemplate.Templates.Clear();
      historyGridView.Relations.Clear();
    }

    /// <summary>
    /// Links each master row's GUID to interventions whose ResultGUID matches, so behavior rows
    /// expand to their interventions; the template is added again because ClearMasterChildRelations
    /// removed it.
    /// </summary>
    private void BuildMasterChildRelaitions() {
      historyGridView.MasterTemplate.Templates.Add(interventionTemplate1);
      GridViewRelation relation = new GridViewRelation(historyGridView.MasterTemplate);
      relation.ChildTemplate = interventionTemplate1;
      relation.RelationName = "Behaviors";
      relation.ParentColumnNames.Add("GUID");
      relation.ChildColumnNames.Add("ResultGUID");
      historyGridView.Relations.Add(relation);
    }

    /// <summary>
    /// A row counts as expandable only when the relation produced at least one child row.
    /// </summary>
    private bool IsExpandable(GridViewRowInfo rowInfo) {
      if(rowInfo.ChildRows!=null&&rowInfo.ChildRows.Count>0)
        return true;
      return false;
    }

    /// <summary>
    /// Applies three independent formats per cell: expanders hidden on data rows without children,
    /// zero padding around detail views, and a unit suffix on quantity cells.
    /// </summary>
    private void HistoryGridViewOnViewCellFormatting(object sender, CellFormattingEventArgs e) {
      GridGroupExpanderCellElement elem = e.CellElement as GridGroupExpanderCellElement;
      if(elem!=null) {
        GridDataRowElement _item = e.CellElement.RowElement as GridDataRowElement;
        if(_item!=null)
          elem.Expander.Visibility = (IsExpandable(elem.RowInfo)?ElementVisibility.Visible:ElementVisibility.Hidden);
      }
      GridDetailViewCellElement subElem = e.CellElement as GridDetailViewCellElement;
      if(subElem!=null) {
        subElem.Padding = new Padding(0);
      }
      // Applies only when CacheTheDrugForm found units and the value is decimal; "0.0##" keeps one
      // to three decimals, e.g. 1 gives "1.0 tablet" and 0.125 gives "0.125 tablet". Other cells
      // keep the designer's "{0:0.0##}" format.
      if(_needToShowUnits && e.CellElement.ColumnInfo.Name == DOSAGE_COLUMN_NAME) {
        if(e.CellElement.Value is decimal) {
          decimal val = (decimal)e.CellElement.Value;
          e.CellElement.Text = val.ToString("0.0##")+_drugForm;
        }

      }
    }

    /// <summary>GetDisplayTypeFromTreatment: gets the display type to set a grid based on the
    /// passed treatment record.</summary>
    internal static HistoryDisplayType GetDisplayTypeFromTreatment(Treatment treat, bool isPrn) {
      // Maps OrderTypeCode to a display type. "M" casts to MedicationTreatment and checks sliding
      // scale before isPrn, so a PRN sliding-scale med still gets SlidingScaleTreatment, while a
      // PRN med that records non-pharm interventions gets PRNMedicationWithInterventions.
      // Scheduled "T" uses the MedicationTreatment columns, and unknown codes also fall back to
      // MedicationTreatment.
      switch(treat.OrderTypeCode) {

        case "M":
          if(((MedicationTreatment)treat).IsSlidingScale) {
            return HistoryDisplayType.SlidingScaleTreatment;
          }
          return isPrn ? ((MedicationTreatment)treat).RecordNonPharmInterventions ? HistoryDisplayType.PRNMedicationWithInterventions : HistoryDisplayType.PRNMedication : HistoryDisplayType.MedicationTreatment;

        case "T":
          return isPrn ? HistoryDisplayType.PRNPhysicalTreatment : HistoryDisplayType.MedicationTreatment;

        case "A":
          return isPrn ? HistoryDisplayType.PRNADLTreatment : HistoryDisplayType.ADLTreatment;

        case "V":
          return isPrn ? HistoryDisplayType.PRNVital : HistoryDisplayType.VitalSignTreatment;

        case "B":
          return isPrn ? HistoryDisplayType.PRNBehaviorTreatment : HistoryDisplayType.BehaviorTreatment;

        case "L":
          return isPrn ? HistoryDisplayType.PRNLabTreatment : HistoryDisplayType.LabTreatment;

        default:
          return HistoryDisplayType.MedicationTreatment;
      }
    }
    /// <summary>
    /// For rows bound to a TreatmentResultInfo, passes three column names with texts from that
    /// result to RadGridViewHelper.FixGridRowHeight; the "Results" column is paired with
    /// CompletionResults. Rows without a bound result are left as they are.
    /// </summary>
    private void GridRowFormatted(object sender, RowFormattingEventArgs e) {
      var historyItem = e.RowElement.RowInfo.DataBoundItem as TreatmentResultInfo;

      if(historyItem != null) {
        RadGridViewHelper.FixGridRowHeight(historyGridView, e.RowElement, "AdditionalComments", historyItem.AdditionalComments);
        RadGridViewHelper.FixGridRowHeight(historyGridView, e.RowElement, "ReasonGiven", historyItem.ReasonGiven);
        RadGridViewHelper.FixGridRowHeight(historyGridView, e.RowElement, "Results", historyItem.CompletionResults);
      }
    }
    #endregion
  }
}
