/*
 * Classifies treatments by substring tests on their type string and maps them to a display label.
 * The public overloads accept TreatmentInfo or Treatment, tolerate null through ?., and forward to
 * private string versions. A null object or null type yields false. TreatmentTypeDisplay tries the
 * categories in a fixed order, returns the first label that matches, and returns an empty string
 * when none does.
 */
using System;
using System.Linq;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Core;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
  public static class TreatmentInfoHelper
  {
    public static bool IsMedication(TreatmentInfo treatmentInfo)
    {
      return IsMedication(treatmentInfo?.TreatmentType);
    }
    public static bool IsVital(TreatmentInfo treatmentInfo)
    {
      return IsVital(treatmentInfo?.TreatmentType);
    }
    public static bool IsTreatment(TreatmentInfo treatmentInfo)
    {
      return IsTreatment(treatmentInfo?.TreatmentType);
    }
    public static bool IsBehavior(TreatmentInfo treatmentInfo)
    {
      return IsBehavior(treatmentInfo?.TreatmentType);
    }
    public static bool IsADL(TreatmentInfo treatmentInfo)
    {
      return IsADL(treatmentInfo?.TreatmentType);
    }
    /// <summary>
    /// Unlike the overloads above it, IsLab on TreatmentInfo is declared as an extension method.
    /// </summary>
    public static bool IsLab(this TreatmentInfo treatmentInfo)
    {
      return IsLab(treatmentInfo?.TreatmentType);
    }

    private static bool IsMedication(string treatmentType)
    {
      // string.Contains is ordinal and case-sensitive, so "medicationtreatment" does not match.
      return treatmentType?.Contains("MedicationTreatment") ?? false;
    }
    private static bool IsVital(string treatmentType)
    {
      return treatmentType?.Contains("VitalSign") ?? false;
    }
    private static bool IsTreatment(string treatmentType)
    {
      return treatmentType?.Contains("PhysicalTreatment") ?? false;
    }
    private static bool IsBehavior(string treatmentType)
    {
      return treatmentType?.Contains("Behavior") ?? false;
    }
    private static bool IsADL(string treatmentType)
    {
      return treatmentType?.Contains("ADL") ?? false;
    }
    private static bool IsLab(string treatmentType)
    {
      return treatmentType?.Contains("Lab") ?? false;
    }

    public static bool IsMedication(this Treatment @this)
    {
      return IsMedication(@this?.Type);
    }

    public static string TreatmentTypeDisplay(this TreatmentInfo @this)
    {
      return TreatmentTypeDisplay(@this?.TreatmentType);
    }
    public static string TreatmentTypeDisplay(this Treatment @this)
    {
      return TreatmentTypeDisplay(@this?.Type);
    }

    /// <summary>
    /// The order decides overlaps. A type containing both "VitalSign" and "Lab" is labeled "Vital
    /// Sign", and one containing "Behavior" and "ADL" is labeled "Behavior".
    /// </summary>
    private static string TreatmentTypeDisplay(string treatmentType)
    {
      if (IsMedication(treatmentType))
        return "Medication";
      if (IsVital(treatmentType))
        return "Vital Sign";
      if (IsTreatment(treatmentType))
        return "Treatment";
      if (IsBehavior(treatmentType))
        return "Behavior";
      if (IsADL(treatmentType))
        return "ADL";
      if (IsLab(treatmentType))
        return "Lab";

      return string.Empty;

    }
  }
}
