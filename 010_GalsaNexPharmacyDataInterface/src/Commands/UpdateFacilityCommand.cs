/*
 * Wraps an update for one facility whose Facility element carries a FacilityId attribute and a
 * PatientList of patients with treatment lists. Parsed nodes must contain a Facility element. The
 * facility-id constructor creates one through the base class and adds an empty PatientList.
 */
using System;
using System.Xml;
using GalsaNex.Pharmacy.DataInterface.Data;

namespace GalsaNex.Pharmacy.DataInterface.Commands
{
  public class UpdateFacilityCommand : UpdateDataCommand
  {
    private XmlNode _facilNode = null;
    private FacilityData _facilData;

    internal UpdateFacilityCommand(XmlNode node)
      : base(node)
    {
      _facilNode = node.SelectSingleNode( "//Facility" );

      if (_facilNode == null)
        throw new ArgumentException( "UpdateFacilityData command must have a Facility Element." );
    }

    public UpdateFacilityCommand( string facilityId ) :
      base( "UpdateFacilityData", "Facility", facilityId )
    {
      _facilNode = _node.SelectSingleNode( "//Facility" );
      XMLUtil.AppendChildNode( _facilNode, "PatientList" );
    }

    public string FacilityId { get { return XMLUtil.GetAttribute( _facilNode, "FacilityId", "" ); } }

    /// <summary>
    /// Every command for one facility returns the same key.
    /// </summary>
    public override string ThreadLockKey
    {
      get
      {
        return this.FacilityId;
      }
    }

    /// <summary>
    /// Created on first use and cached over the same Facility element.
    /// </summary>
    public FacilityData Facility
    {
      get
      {
        if (_facilData == null)
          _facilData = new FacilityData( _facilNode );
        return _facilData;
      }
    }
    /// <summary>
    /// Returns null when a parsed command has no PatientList under Facility.
    /// </summary>
    public XmlNode GetPatientListNode()
    {
      return _facilNode.SelectSingleNode( "PatientList" );
    }

    /// <summary>
    /// Matches the Patient by its PatientId child element; returns null if the patient or its
    /// TreatmentList is absent.
    /// </summary>
    public XmlNode GetTreatmentListNode(string patientId)
    {
      XmlNode lst = null;

      var pNode = _facilNode.SelectSingleNode( "PatientList/Patient[PatientId='" + patientId + "']" );
      if (pNode != null)
        lst = pNode.SelectSingleNode( "TreatmentList" );
      return lst;
    }
  }
}
