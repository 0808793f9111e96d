/*
 * Holds one patient change event as an XML node keyed by PatientId. Demographic, facility,
 * admission and clinical fields are each read from or written to a child element on every access.
 * ChangeType is stored as the enum member name, and ChangeTypeCode maps it to a short code.
 * Field-level changes are appended as Value entries under a ChangedValues child and read back as
 * an array, the same way as for order changes.
 */
using System;
using System.Collections.Generic;
using DortaRex.GalsaNex.Objects;
using System.Xml;
using DortaRex.GalsaNex.Objects.Utils;

namespace GalsaNex.Pharmacy.DataInterface.Data
{
    public class PatientChangeData : DataItemBase
    {
        public PatientChangeData(XmlNode patientNode)
            : base(patientNode, "PatientId")
        { }

		#region Data Accessors

        /// <summary>
        /// Missing or unrecognised text falls back to UploadMethods.None; the setter writes the
        /// enum member name.
        /// </summary>
        public UploadMethods ChangeType { get { return Types.GetEnumFromString(GetPropertyString("ChangeType", ""), UploadMethods.None); } set { SetProperty("ChangeType", value.ToString()); } }
        
        /// <summary>
        /// The listed members map to fixed codes, with RoomChange becoming "MOVE" and
        /// PatientDataChange becoming "CHANGE". Any other value gives its enum name upper-cased.
        /// </summary>
        public string ChangeTypeCode
        {
            get
            {
                switch (ChangeType)
                {
                    case UploadMethods.Admit: return "ADMIT";
                    case UploadMethods.Discharge: return "DISCHARGE";
					case UploadMethods.PatientLeave: return "LEAVE";
					case UploadMethods.PatientReturn: return "RETURN";
					case UploadMethods.ReAdmit: return "READMIT";
					case UploadMethods.RoomChange: return "MOVE";
					case UploadMethods.PatientDataChange: return "CHANGE";
					default: return ChangeType.ToString().ToUpper();
                }
            }
        }
       
		public string FirstName 			{ get 				{ return GetPropertyString("FirstName", "");			} set					{ SetProperty("FirstName", value);							} }
		public string LastName 				{ get 				{ return GetPropertyString("LastName", "");				} set					{ SetProperty("LastName", value);							} }
		/// <summary>
		/// Built as "Last, First" on each read; with both names absent it returns ", ".
		/// </summary>
		public string FullName				{ get 				{ return LastName + ", " + FirstName;					} }
		/// <summary>
		/// Nickname, PharmacyId, Room, Physician and EventDetails pass null as their default
		/// instead of an empty string.
		/// </summary>
		public string Nickname				{ get 				{ return GetPropertyString("Nickname", null);			} set					{ SetProperty("Nickname", value);							} }
		public string PatientId 			{ get 				{ return GetPropertyString("PatientId", "");			} set					{ SetProperty("PatientId", value);							} }
		public string PatientGUID 			{ get 				{ return GetPropertyString("PatientGUID", "");			} set					{ SetProperty("PatientGUID", value);						} }
		public string FacilityId			{ get				{ return GetPropertyString("FacilityId", "");			} set					{ SetProperty("FacilityId", value);							} }
		public string FacilityName			{ get				{ return GetPropertyString("FacilityName", "");			} set					{ SetProperty("FacilityName", value);						} }
		public string PharmacyId			{ get				{ return GetPropertyString("PharmacyId", null);			} set					{ SetProperty("PharmacyId", value);							} }
		/// <summary>
		/// Written with the date-time setter; DOB, AdmitDate and DepartureDate go through the
		/// date-only setter.
		/// </summary>
		public DateTime? EventDateTime		{ get				{ return GetPropertyDateTime("EventDateTime",null);		} set					{ SetPropertyDateTime("EventDateTime", value);		} }
		public string User				 	{ get				{ return GetPropertyString("User", "");					} set					{ SetProperty("User", value);								} }
		public string Notes				 	{ get				{ return GetPropertyString("Notes", "");				} set					{ SetProperty("Notes", value);								} }
		public DateTime? DOB				{ get				{ return GetPropertyDateTime("DOB",null);				} set					{ SetPropertyDate("DOB", value);					 } }
		public DateTime? AdmitDate			{ get				{ return GetPropertyDateTime("AdmitDate",null);			} set					{ SetPropertyDate("AdmitDate", value);				 } }
		public DateTime? DepartureDate		{ get				{ return GetPropertyDateTime("DepartureDate",null);		} set					{ SetPropertyDate("DepartureDate", value);			 } }
		public string Room 					{ get 				{ return GetPropertyString("Room", null);				} set					{ SetProperty("Room", value);								} }
		public string Gender 				{ get 				{ return GetPropertyString("Gender", "");				} set					{ SetProperty("Gender", value);								} }
		public string Allergies 			{ get 				{ return GetPropertyString("Allergies", "");			} set					{ SetProperty("Allergies", value);							} }
		/// <summary>
		/// A nullable int with null as its default; DiagnosesSeqNo works the same way.
		/// </summary>
		public int? AllergiesSeqNo 			{ get 				{ return GetPropertyInt("AllergiesSeqNo", null);		} set					{ SetProperty("AllergiesSeqNo", value);						} }
		/// <summary>
		/// Defaults to true, unlike the other flags, and goes through the base bool helpers rather
		/// than a "Y"/"N" comparison.
		/// </summary>
		public bool IsActive 				{ get 				{ return GetPropertyBool("IsActive", true);				} set					{ SetPropertyBool("IsActive", value);			 } }
		/// <summary>
		/// The getter passes both "Diagnosis" and "Diagnoses" to GetPropertyString, while the
		/// setter writes only "Diagnosis".
		/// </summary>
		public string Diagnosis				{ get 				{ return GetPropertyString("Diagnosis", "Diagnoses", null);	} set				{ SetProperty("Diagnosis", value);							} }
		public int? DiagnosesSeqNo			{ get 				{ return GetPropertyInt("DiagnosesSeqNo", null);		} set					{ SetProperty("DiagnosesSeqNo", value);						} }
		public string Physician 			{ get 				{ return GetPropertyString("Physician", null);			} set					{ SetProperty("Physician", value);							} }
		public string EventDetails 			{ get 				{ return GetPropertyString("EventDetails", null);		} set					{ SetProperty("EventDetails", value);						} }
		
		public ChangedFieldData[] ChangedValues
		{
			get
			{
				List<ChangedFieldData> result = new List<ChangedFieldData>();

				// Each read builds new wrappers over the current Value nodes; the result is empty
				// when there are none.
				foreach (XmlNode node in _node.SelectNodes("ChangedValues/Value"))
					result.Add(new ChangedFieldData(node));

				return result.ToArray();
			}
		}
		public ChangedFieldData AddChangedValue(string name, string oldVal, string newVal)
		{
			// Reuses the first ChangedValues child or appends one, then always appends a new
			// Value, so repeated names add extra entries.
			return new ChangedFieldData(XMLUtil.AppendChildNode(_node.SelectSingleNode("ChangedValues") ?? XMLUtil.AppendChildNode(_node, "ChangedValues"),"Value")){Name=name, OldValue=oldVal, NewValue=newVal};
		}

		#endregion

    }
}
