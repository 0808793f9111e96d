/*
 * Holds one pass selection for the upload cache: a patient, a time slot and an admin date, with
 * the items selected under it. Items are nested plain objects rather than cache items, so they
 * travel only inside their parent selection.
 */
using System;
using DortaRex.GalsaNex.Core.Offline.UploadCache;

namespace DortaRex.GalsaNex.Objects.Offline.UploadCache
{
  public class PassSelectionData : ICachedItem
  {
    // Type-specific interface implementation
    public Guid FilterGUID { get { return PatientGUID; } }
    public Boolean IsNew { get; set; }
    public int Version { get; set; }
    public Boolean IsReadOnly { get { return false; } }

    public Guid GUID { get; set; } //selection id, not actual treatment time slot guid
    public Guid PatientGUID { get; set; }
    public Guid TimeSlotGUID { get; set; }
    public DateTime AdminDate { get; set; }
    public String StatusCode { get; set; }
    public Guid ContactGUID { get; set; }
    public DateTime UpdateDateTime { get; set; }

    /// <summary>
    /// Defaults to null until set.
    /// </summary>
    public PassSelectedItemData[] Items { get; set; }
  }

  /// <summary>
  /// Not an ICachedItem, so it has no IsNew, Version or filter key of its own.
  /// </summary>
  public class PassSelectedItemData
  {
    public Guid GUID { get; set; } //selected item id, not actual treatment result guid
    public Guid TreatmentGUID { get; set; }
    public Guid? SplitGUID { get; set; }
    public Guid? ScheduleGUID { get; set; }
    public Guid? ContactGUID { get; set; }
    public Guid? ResultGUID { get; set; }
    public Boolean? ScannedFlag { get; set; }
    public Boolean IsPRN { get; set; }
    public String OrderTitle { get; set; }
    public String ContactUser { get; set; }
  }
}
