/*
 * Holds one reorder request as an XML node keyed by ReorderId. The identifiers ID, OrderId and NDC
 * are attributes on the node itself. Treatment, prescriber, facility, patient, requestor and drug
 * details are child elements read and written through the base-class helpers on every access.
 * Nothing is cached, so the XML node is the only state.
 */
using System;
using DortaRex.GalsaNex.Objects;
using System.Xml;
using DortaRex.GalsaNex.Objects.Utils;

namespace GalsaNex.Pharmacy.DataInterface.Data
{
	public class ReorderData : DataItemBase
	{
        public ReorderData(XmlNode reorderNode)
            : base(reorderNode, "ReorderId")
        { }

        #region Data Accessors

		/// <summary>
		/// These three go to attributes through XMLUtil instead of child elements, so they skip the
		/// base property helpers. ID uses the ReorderId attribute.
		/// </summary>
		public string ID							{ get { return XMLUtil.GetAttribute(this._node, "ReorderId", "");	} set { XMLUtil.SetAttribute(this._node, "ReorderId", value); } }
        public string OrderId					    { get { return XMLUtil.GetAttribute(this._node, "OrderId", "");		} set { XMLUtil.SetAttribute(this._node, "OrderId", value); } }
		public string NDC							{ get { return XMLUtil.GetAttribute(this._node, "NDC", "");			} set { XMLUtil.SetAttribute(this._node, "NDC", value); } }

		public string TreatmentTitle 			{ get { return GetPropertyString("TreatmentTitle", "");			} set { SetProperty("TreatmentTitle", value);		} }
		/// <summary>
		/// The element name is "Instructions", not the property name.
		/// </summary>
		public string TreatmentInstructions 	{ get { return GetPropertyString("Instructions", "");			} set { SetProperty("Instructions", value);		} }
		/// <summary>
		/// Not nullable, so a missing element returns a fixed fallback value built in the getter
		/// rather than null. The setter stores only the date part.
		/// </summary>
		public DateTime TreatmentStartDate 		{ get { return GetPropertyDateTime("StartDate", new DateTime(1900,1, 1) ); } set { SetPropertyDate("StartDate", value);	} }
		public string TreatmentUniqueId 		{ get { return GetPropertyString("TreatmentUniqueId", "");		} set { SetProperty("TreatmentUniqueId", value);	} }
		public string RXCode 					{ get { return GetPropertyString("RXCode", "");					} set { SetProperty("RXCode", value);				} }
		public string Prescriber 				{ get { return GetPropertyString("Prescriber", "");				} set { SetProperty("Prescriber", value);			} }
		public string PrescriberNpi 			{ get { return GetPropertyString("PrescriberNpi", "");					} set { SetProperty("PrescriberNpi", value);			} }
		public string FacilityId				{ get { return GetPropertyString("FacilityId", "");				} set { SetProperty("FacilityId", value);			} }
		public string FacilityName				{ get { return GetPropertyString("FacilityName", "");			} set { SetProperty("FacilityName", value);			} }
		/// <summary>
		/// PharmacyId passes null as its default instead of an empty string.
		/// </summary>
		public string PharmacyId				{ get { return GetPropertyString("PharmacyId", null);			} set { SetProperty("PharmacyId", value);			} }
		public string UserInitials				{ get { return GetPropertyString("UserInitials", "");			} set { SetProperty("UserInitials", value);			} }
		public string PatientId					{ get { return GetPropertyString("PatientId", "");				} set { SetProperty("PatientId", value);			} }
		public string PatientGUID				{ get { return GetPropertyString("PatientGUID", "");			} set { SetProperty("PatientGUID", value);			} }
		/// <summary>
		/// Stored in the "DOB" element and written date-only.
		/// </summary>
		public DateTime? PatientDOB				{ get { return GetPropertyDateTime("DOB", null);				} set { SetPropertyDate("DOB", value);				} }
		public string PatientGender				{ get { return GetPropertyString("Gender", "");					} set { SetProperty("Gender", value);				} }
		public string PatientRoomNumber			{ get { return GetPropertyString("RoomNumber", "");				} set { SetProperty("RoomNumber", value);			} }
		/// <summary>
		/// Composed on each read; with both names absent it returns ", ".
		/// </summary>
		public string PatientFullNameReverse	{ get { return PatientLastName + ", " + PatientFirstName;		} }
		public string PatientFullName			{ get { return PatientFirstName + " " + PatientLastName;		} }
		public string PatientFirstName			{ get { return GetPropertyString("PatientFirstName", "");		} set { SetProperty("PatientFirstName", value);		} }
		public string PatientLastName			{ get { return GetPropertyString("PatientLastName", "");		} set { SetProperty("PatientLastName", value);		} }
		public string Notes						{ get { return GetPropertyString("Notes", "");					} set { SetProperty("Notes", value);				} }
		public string RequestorFirstName		{ get { return GetPropertyString("RequestorFirstName", "");		} set { SetProperty("RequestorFirstName", value);	} }
		public string RequestorLastName			{ get { return GetPropertyString("RequestorLastName", "");		} set { SetProperty("RequestorLastName", value);	} }
		/// <summary>
		/// When no Requestor element is stored, the result is "Last, First" built from the
		/// requestor name parts, for example ", " when both are empty. That fallback is computed on
		/// every read.
		/// </summary>
		public string Requestor					{ get { return GetPropertyString("Requestor", RequestorLastName + ", " + RequestorFirstName);		} set { SetProperty("Requestor", value);	} }
		/// <summary>
		/// Only an exact "Y" reads as true, and the setter writes "Y" or "N".
		/// </summary>
		public bool ControlledDrug				{ get { return GetPropertyString("ControlledDrug", "N") == "Y"; } set { SetProperty("ControlledDrug", value ? "Y" : "N");} }
		public string DrugForm					{ get { return GetPropertyString("DrugForm", "");				} set { SetProperty("DrugForm", value);				} }
		public string DrugStrength				{ get { return GetPropertyString("DrugStrength", "");			} set { SetProperty("DrugStrength", value);			} }
		/// <summary>
		/// Written with the date-time setter, so the time of day is kept.
		/// </summary>
		public DateTime? RequestDateTime		{ get { return GetPropertyDateTime("RequestDateTime", null);	} set { SetPropertyDateTime("RequestDateTime", value);} }
		#endregion

	}
}
