/*
 * Wraps an update that covers several facilities under one FacilityList element and indexes them
 * by ID for lookup. The parsing constructor rejects a list with duplicate IDs. Every lookup goes
 * through GetFacility, which throws for an unknown ID. Patient and treatment list lookups then
 * search inside the node of the facility found.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using GalsaNex.Pharmacy.DataInterface.Data;

namespace GalsaNex.Pharmacy.DataInterface.Commands
{
  public class UpdateFacilityListCommand : UpdateDataCommand
  {
    private XmlNode _facilListNode = null;

    private FacilityDataList _facilityList;
    /// <summary>
    /// Filled only in the constructors, so ContainsFacility and GetFacility know only the
    /// facilities present when the command was built. Keys compare with the default, case-sensitive
    /// string comparer.
    /// </summary>
    private Dictionary<string, FacilityData> _facilities;

    internal UpdateFacilityListCommand(XmlNode node)
      : base(node)
    {
      _facilListNode = node.SelectSingleNode( "//FacilityList" );

      if (_facilListNode == null)
        throw new ArgumentException( "UpdateFacilityListData command must have a FacilityList Element." );

      _facilityList = new FacilityDataList( _facilListNode );

      _facilities = new Dictionary<string, FacilityData>();
      // Example: two Facility entries that both have ID F1 make the check throw on the second, so
      // the command is never built.
      foreach (FacilityData fd in _facilityList)
      {
        if (_facilities.ContainsKey( fd.ID ))
          throw new ArgumentException( "Multiple Facilities found for Facility ID '" + fd.ID + "'" );
        else
          _facilities.Add( fd.ID, fd );
      }
    }

    public UpdateFacilityListCommand()
      : base( "<UpdateFacilityListData><Parameters /><FacilityList /></UpdateFacilityListData>" )
    {
      // This constructor starts with an empty facility lookup.
      this._facilListNode = this._node.SelectSingleNode( "//FacilityList" );
      this._facilityList = new FacilityDataList( _facilListNode );
      this._facilities = new Dictionary<string, FacilityData>();
    }

    /// <summary>
    /// Stored as a Y or N attribute on FacilityList; anything other than exactly Y, including a
    /// missing attribute, reads as false.
    /// </summary>
    public bool ProcessReordersOnly
    {
      get { return XMLUtil.GetAttribute( this._facilListNode, "ProcessReordersOnly", "N" ) == "Y"; }
      set { XMLUtil.SetAttribute( this._facilListNode, "ProcessReordersOnly", value ? "Y" : "N" ); }
    }

    public bool ContainsFacility(string facilityId)
    {
      return _facilities.ContainsKey( facilityId );
    }

    public FacilityDataList FacilityList { get { return _facilityList; } }

    public FacilityData GetFacility(string facilityId)
    {
      if (!ContainsFacility( facilityId ))
        throw new ArgumentException( "Facility '" + facilityId + "' not found." );
      return _facilities[facilityId];
    }

    /// <summary>
    /// An unknown facility throws through GetFacility; a known facility without a PatientList gives
    /// null.
    /// </summary>
    public XmlNode GetPatientListNode(string facilityId)
    {
      return this.GetFacility( facilityId ).Node.SelectSingleNode( "PatientList" );
    }

    /// <summary>
    /// Throws for an unknown facility, but returns null when the patient, matched by its PatientId
    /// child element, or its TreatmentList is missing.
    /// </summary>
    public XmlNode GetTreatmentListNode(string facilityId, string patientId)
    {
      XmlNode lst = null;

      var pNode = this.GetFacility( facilityId ).Node.SelectSingleNode( "PatientList/Patient[PatientId='" + patientId + "']" );
      if (pNode != null)
        lst = pNode.SelectSingleNode( "TreatmentList" );
      return lst;
    }
  }
}
