/*
 * Wraps an update for one patient whose Patient element carries FacilityId and HasUniqueId
 * attributes. Parsed nodes must contain a Patient element. The facility-id constructor builds one
 * through the base class and adds an empty TreatmentList. The lock key is the facility, not the
 * patient, so updates for different patients of one facility share a key.
 */
using System;
using System.Xml;
using GalsaNex.Pharmacy.DataInterface.Data;

namespace GalsaNex.Pharmacy.DataInterface.Commands
{
  public class UpdatePatientCommand : UpdateDataCommand
  {
    private XmlNode _patientNode = null;
    private PatientData _patientData;

    internal UpdatePatientCommand(XmlNode node)
      : base(node)
    {
      _patientNode = node.SelectSingleNode("//Patient");

      if (_patientNode == null)
        throw new ArgumentException("UpdatePatientData command must have a Patient Element.");
    }

    public UpdatePatientCommand(string facilityId) :
      base("UpdatePatientData", "Patient", facilityId)
    {
      _patientNode = _node.SelectSingleNode("//Patient");

      if (_patientNode == null)
        throw new ArgumentException("UpdatePatientData command must have a Patient Element.");
      XMLUtil.AppendChildNode(_patientNode, "TreatmentList");
    }

    public string FacilityId { get { return XMLUtil.GetAttribute(_patientNode, "FacilityId", ""); } }

    /// <summary>
    /// Y means true, and any other value or a missing attribute reads as false; the setter writes Y
    /// or N.
    /// </summary>
    public bool PatientHasUniqueId { get { return XMLUtil.GetAttribute(_patientNode, "HasUniqueId", "N") == "Y"; } set { XMLUtil.SetAttribute(_patientNode, "HasUniqueId", value ? "Y" : "N"); } }

    public override string ThreadLockKey
    {
        get
        {
            return this.FacilityId;
        }
    }

    /// <summary>
    /// Created on first use and cached, so changes made through it land in _patientNode.
    /// </summary>
    public PatientData Patient
    {
        get
        {
            if (_patientData == null)
                _patientData = new PatientData(_patientNode);
            return _patientData;
        }
    }
  }
}
