/*
 * Holds one medication order change as an XML node keyed by OrderId. Order, drug, patient and user
 * fields are each read from or written to a same-named child element on every access. ChangeType
 * is stored as the enum member name and mapped to a short code by ChangeTypeCode. Schedules and
 * splits are wrapped lazily in list objects over ScheduleList and SplitList children, which are
 * created on first access. Individual field changes go in as Value entries under ChangedValues
 * through AddChangedValue, and ChangedValues reads them back.
 */
using System;
using System.Collections.Generic;
using DortaRex.GalsaNex.Objects;
using System.Xml;
using DortaRex.GalsaNex.Objects.Utils;

namespace GalsaNex.Pharmacy.DataInterface.Data
{
    public class OrderChangeData : DataItemBase
    {      
		/// <summary>
		/// Filled on the first read of Schedules or Splits and reused afterwards, so each wrapper
		/// stays bound to the node found or created at that moment.
		/// </summary>
		ScheduleDataList _schedules;		SplitDataList _splits;

		public OrderChangeData(XmlNode OrderNode)
            : base(OrderNode, "OrderId")
        { }

        #region  Data Accessors

        /// <summary>
        /// Missing or unrecognised text falls back to UploadMethods.None; the setter writes the
        /// enum member name.
        /// </summary>
        public UploadMethods ChangeType { get { return Types.GetEnumFromString(GetPropertyString("ChangeType", ""), UploadMethods.None); } set { SetProperty("ChangeType", value.ToString()); } }

        /// <summary>
        /// The listed members map to fixed codes. Any other value, including None, gives the enum
        /// name upper-cased, so None becomes "NONE".
        /// </summary>
        public string ChangeTypeCode
        {
            get
            {
                switch(ChangeType)
                {
                    case UploadMethods.DcImported: return "DC";
					case UploadMethods.NewManual: return "NEW";
					case UploadMethods.RejectedNewImported: return "REJECTED_NEW";
					case UploadMethods.RejectedDcImported: return "REJECTED_DC";
					case UploadMethods.SchedChangeImported: return "SCHED_CHANGE";
                    default: return ChangeType.ToString().ToUpper();
                }
            }
        }
       
		public string FacilityId 						{ get 						{ return GetPropertyString("FacilityId", "");				 }	set						{ SetProperty("FacilityId", value);							} }
		public string FacilityName 						{ get 						{ return GetPropertyString("FacilityName", "");				 }	set						{ SetProperty("FacilityName", value);						} }
		/// <summary>
		/// Unlike most fields here, PharmacyId passes null as its default instead of an empty
		/// string.
		/// </summary>
		public string PharmacyId						{ get						{ return GetPropertyString("PharmacyId", null);				 }	set						{ SetProperty("PharmacyId", value);						 } }
		public string PatientId 						{ get 						{ return GetPropertyString("PatientId", "");				 }	set						{ SetProperty("PatientId", value);							} }
		public string PatientGUID 						{ get 						{ return GetPropertyString("PatientGUID", "");				 }	set						{ SetProperty("PatientGUID", value);						} }
		/// <summary>
		/// Stored in the "DOB" element and written through the date-only setter, while
		/// EventDateTime uses the date-time setter.
		/// </summary>
		public DateTime? PatientDOB 					{ get 						{ return GetPropertyDateTime("DOB", null);					 }	set						{ SetPropertyDate("DOB", value);							} }
		public string PatientGender 					{ get 						{ return GetPropertyString("Gender", "");					 }	set						{ SetProperty("Gender", value);								} }
		public string PatientRoomNumber 				{ get 						{ return GetPropertyString("RoomNumber", "");				 }	set						{ SetProperty("RoomNumber", value);							} }
		/// <summary>
		/// Built from the name properties on each read, so with both names absent it returns ", ".
		/// </summary>
		public string PatientFullNameReverse			{ get						{ return PatientLastName + ", " + PatientFirstName;			 } }
		public string PatientFullName					{ get						{ return PatientFirstName + " " + PatientLastName;			 } }
		public string PatientFirstName 					{ get 						{ return GetPropertyString("PatientFirstName", "");			 }	set						{ SetProperty("PatientFirstName", value);					} }
		public string PatientLastName 					{ get 						{ return GetPropertyString("PatientLastName", "");			 }	set						{ SetProperty("PatientLastName", value);					} }
		public string User 								{ get 						{ return GetPropertyString("User", "");						 }	set						{ SetProperty("User", value);								} }
		public string UserFirstName 					{ get 						{ return GetPropertyString("UserFirstName", "");			 }	set						{ SetProperty("UserFirstName", value);						} }
		public string UserLastName 						{ get 						{ return GetPropertyString("UserLastName", "");				 }	set						{ SetProperty("UserLastName", value);						} }
		public string ReferenceNo 						{ get 						{ return GetPropertyString("ReferenceNo", "");				 }	set						{ SetProperty("ReferenceNo", value);						} }
		public string ImportNotes		 				{ get 						{ return GetPropertyString("ImportNotes", "");				 }	set						{ SetProperty("ImportNotes", value);						} }
		/// <summary>
		/// Only an exact "Y" reads as true, and the setter writes "Y" or "N"; ControlledDrug and
		/// PRN follow the same rule.
		/// </summary>
		public bool NeedsReview 						{ get 						{ return GetPropertyString("NeedsReview", "N") == "Y";		 }	set						{ SetProperty("NeedsReview", value ? "Y" : "N");			} }
		public string DrugStrength 						{ get 						{ return GetPropertyString("DrugStrength", "");				 }	set						{ SetProperty("DrugStrength", value);						} }
		public string DrugForm 							{ get 						{ return GetPropertyString("DrugForm", "");					 }	set						{ SetProperty("DrugForm", value);							} }
		public bool ControlledDrug 						{ get 						{ return GetPropertyString("ControlledDrug", "N") == "Y";	 }	set						{ SetProperty("ControlledDrug", value ? "Y" : "N");			} }
		public bool PRN 								{ get 						{ return GetPropertyString("PRN", "N") == "Y";				 }	set						{ SetProperty("PRN", value ? "Y" : "N");					} }
		public string Notes 							{ get 						{ return GetPropertyString("Notes", "");					 }	set						{ SetProperty("Notes", value);								} }
		public string RxNumber 							{ get 						{ return GetPropertyString("RxNumber", "");					 }	set						{ SetProperty("RxNumber", value);							} }
		public string NDC 								{ get 						{ return GetPropertyString("NDC", "");						 }	set						{ SetProperty("NDC", value);								} }
		public string UniqueId 							{ get 						{ return GetPropertyString("UniqueId", "");					 }	set						{ SetProperty("UniqueId", value);							} }
		public string OrderGUID 						{ get 						{ return GetPropertyString("OrderGUID", "");				 }	set						{ SetProperty("OrderGUID", value);							} }
		public string Title 							{ get 						{ return GetPropertyString("Title", "");					 }	set						{ SetProperty("Title", value);								} }
		public string Instructions 						{ get 						{ return GetPropertyString("Instructions", "");				 }	set						{ SetProperty("Instructions", value);						} }
		public string Prescriber 						{ get 						{ return GetPropertyString("Prescriber", "");				 }	set						{ SetProperty("Prescriber", value);							} }
		public string PatientPhysician					{ get 						{ return GetPropertyString("PatientPhysician", "");			 }	set						{ SetProperty("PatientPhysician", value);					} }

		public ScheduleDataList Schedules
		{ 
			get
			{
				// Only a direct ScheduleList child is searched. If none exists, one is created and
				// appended, so merely reading Schedules adds an empty ScheduleList to the XML.
				if (_schedules == null)
				{
					XmlNode node =  Node.SelectSingleNode("ScheduleList");

					if (node == null) 
					{
						node = Node.OwnerDocument.CreateElement("ScheduleList");
						Node.AppendChild(node);
					}

					_schedules = new ScheduleDataList(node);
				}

				return _schedules;
			} 
		}

		public SplitDataList Splits
		{ 
			get
			{
				if (_splits == null)
				{
					// Same lazy pattern as Schedules: a missing SplitList child is appended on
					// first read.
					XmlNode node =  Node.SelectSingleNode("SplitList");
					if (node == null)
					{
						node = Node.OwnerDocument.CreateElement("SplitList");
						Node.AppendChild(node);
					}

					_splits = new SplitDataList(node);
				}

				return _splits;
			} 
		}

		/// <summary>
		/// StartDate and EndDate are written date-only, while EventDateTime keeps the full
		/// timestamp.
		/// </summary>
		public DateTime? StartDate			{ get				{ return GetPropertyDateTime("StartDate", null);			} set				{ SetPropertyDate("StartDate", value);					 } }
		public DateTime? EndDate			{ get				{ return GetPropertyDateTime("EndDate", null);				} set				{ SetPropertyDate("EndDate", value);						 } }
		public DateTime? EventDateTime		{ get				{ return GetPropertyDateTime("EventDateTime", null);		} set				{ SetPropertyDateTime("EventDateTime", value);				 } }
		
		public ChangedFieldData[] ChangedValues
		{
			get
			{
				List<ChangedFieldData> result = new List<ChangedFieldData>();

				// Each read builds fresh wrappers over the current Value nodes and returns an
				// empty array when there are none.
				foreach (XmlNode node in _node.SelectNodes("ChangedValues/Value"))
					result.Add(new ChangedFieldData(node));

				return result.ToArray();
			}
		}
		public ChangedFieldData AddChangedValue(string name, string oldVal, string newVal)
		{
			// Reuses the first ChangedValues child or appends one, then always appends a new Value
			// under it. Repeated names are not merged, and the returned wrapper already has its
			// name and both values set.
			return new ChangedFieldData(XMLUtil.AppendChildNode(_node.SelectSingleNode("ChangedValues") ?? XMLUtil.AppendChildNode(_node, "ChangedValues"), "Value")) { Name = name, OldValue = oldVal, NewValue = newVal };
		}
		#endregion

	}
}
