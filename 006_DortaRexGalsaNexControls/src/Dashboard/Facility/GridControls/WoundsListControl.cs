using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.Properties;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Controls.Util.TypeConverters;

namespace DortaRex.GalsaNex.Controls.Dashboard.Facility.GridControls {
  public partial class WoundsListControl : BaseListControl<PatientWoundInfoList, PatientWoundInfo> {
    public WoundsListControl() {
      InitializeComponent();
    }

    protected override void InitializeGridView(Telerik.WinControls.UI.RadGridView gridView) {
      var aquiredDateColumn = RadGridViewHelper.AddGridTextColumn(gridView, "AquiredDateTime", "Age", 60, ContentAlignment.MiddleLeft);
      aquiredDateColumn.DataTypeConverter = new DateTimeToPassedFromTodayDaysStringConverter();
      RadGridViewHelper.AddGridTextColumn(gridView, "ResidentName", "Resident", 120, ContentAlignment.MiddleLeft);
      RadGridViewHelper.AddGridTextColumn(gridView, "Description", "Title", 120, ContentAlignment.MiddleLeft);
      RadGridViewHelper.AddGridTextColumn(gridView, "Status", "Status", 50, ContentAlignment.MiddleLeft).DataTypeConverter = new EnumToStringConverter<WoundStatus>(WoundStatus.New);
      RadGridViewHelper.AddGridTextColumn(gridView, "CareProviders", "Care Provider", 80, ContentAlignment.MiddleLeft);
      // Binding "this" passes the whole PatientWoundInfo to the converter, so it can combine
      // LastObservation with LastObservationResult.
      RadGridViewHelper.AddGridTextColumn(gridView, "this", "Last Observation", 80, ContentAlignment.MiddleLeft).DataTypeConverter = new LastWoundObservationToStringConverter();
      RadGridViewHelper.AddGridTextColumn(gridView, "LastAssessment", "Last Assessment", 80, ContentAlignment.MiddleLeft).DataTypeConverter = new DateTimeToPeriodInDaysStringConverter();
      RadGridViewHelper.AddGridTextColumn(gridView, "NextAssessment", "Next Assessment", 80, ContentAlignment.MiddleLeft).DataTypeConverter = new DateTimeToPeriodInDaysStringConverter();

      gridView.MasterTemplate.ShowColumnHeaders = true;

      // Turned on so that GridView_CellPaint can draw the overdue icon over NextAssessment cells.
      gridView.EnableCustomDrawing = true;
      gridView.CellPaint += GridView_CellPaint;

      // Sorts on the AquiredDateTime value itself, latest first, not on the age text shown in the
      // column.
      gridView.MasterTemplate.SortDescriptors.Add(new Telerik.WinControls.Data.SortDescriptor {
        PropertyName = aquiredDateColumn.Name,
        Direction = ListSortDirection.Descending
      });
    }

    private void GridView_CellPaint(object sender, Telerik.WinControls.UI.GridViewCellPaintEventArgs e) {
      // Only data rows in the NextAssessment column are painted. Header and other rows are left
      // alone.
      if (e.Cell != null && e.Cell.RowInfo is Telerik.WinControls.UI.GridViewDataRowInfo &&
          e.Cell.ColumnInfo.FieldName == "NextAssessment") {
        DateTime? assessmentDate = e.Cell.Value as DateTime?;

        // Compares dates only, so an assessment due today is not overdue, while one due yesterday
        // at 23:59 is.
        if (assessmentDate.HasValue && assessmentDate.Value.Date < DateTime.Now.Date) {
          // The icon sits 20 px in from the column's right edge and 3 px from the top.
          e.Graphics.DrawImage(Resources.fa_warning, new Point(e.Cell.ColumnInfo.Width - 20, 3));
          e.Cell.ToolTipText = "Assessment Overdue";
          e.Cell.ForeColor = Color.Red;
        } else {
          // Cell elements are reused as the grid scrolls, so the local red colour is cleared.
          // Otherwise it would carry over to cells that are not overdue.
          e.Cell.ResetValue(Telerik.WinControls.VisualElement.ForeColorProperty, Telerik.WinControls.ValueResetFlags.Local);
        }
      }
    }

    protected override IList<string> GetValues(PatientWoundInfo entity) {
      return new List<string> {
        entity.Type.Description(),
        entity.LocationGeneral,
        entity.LocationDetail
      };
    }

    /// <summary>
    /// Gives "period: result" text, null when the wound has no observation, and the value unchanged
    /// for other types or targets.
    /// </summary>
    private class LastWoundObservationToStringConverter : PrintableDataTypeConverter {
      public LastWoundObservationToStringConverter() {
        DestinationType = typeof(string);
      }

      public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
        return DestinationType == destinationType;
      }

      public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
        var woundInfo = value as PatientWoundInfo;
        return destinationType == DestinationType && woundInfo != null
          ? (woundInfo.LastObservation.HasValue
            ? woundInfo.LastObservation.Value.Date.PeriodInDays() + ": " + woundInfo.LastObservationResult.Description()
            : null)
          : value;
      }
    }
  }
}
