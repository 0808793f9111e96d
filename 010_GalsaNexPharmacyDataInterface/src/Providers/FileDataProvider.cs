/*
 * Serves patient and treatment data from one XML command file instead of a live pharmacy system.
 * The file is read and parsed on first use of FileData and cached until Reset, so every query
 * works on the same parsed command. Facility and facility-list files are validated as a whole at
 * load, and each patient or treatment is validated again as it is returned.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.IO;

using GalsaNex.Pharmacy.DataInterface.Commands;


namespace GalsaNex.Pharmacy.DataInterface.Providers
{
	public class FileDataProvider : IInteractiveDataProvider
	{
		private ConfigData _configData;
		private UserControl _configPanel;

		private UpdateDataCommand _updateCommandMsg;
		private string _dataFileName;
		private bool? _updateOnly;

		public event TraceMessageEventHandler TraceMessage;

		public FileDataProvider()
			:base()
		{
		}

		public ConfigData Config
		{
			get
			{
				if (_configData == null)
				{
					_configData = new ConfigData(this);
				}
				return _configData;
			}
		}

		/// <summary>
		/// Reports new data on every check, whatever time is passed in.
		/// </summary>
		public bool IsNewDataAvailable(DateTime lastCheckTime)
		{
			return true;
		}

		public bool IsActionSupported(string ActionName)
		{
			// Matching is case-insensitive because the name is upper-cased first; names not listed
			// here return false.
			switch(ActionName.ToUpper())
			{
				case "GETPHARMACYLIST":
					return true;

				case "GETALCLIST":
					return true;

				case "GETPATIENTLIST":
					return true;

				case "GETACTIVEREFILLORDERS":
					return false;

				default:
					return false;
			}
		}

		/// <summary>
		/// Clearing both caches makes the next FileData or UpdateOnly read load the file again,
		/// which is how a changed DataFileName takes effect.
		/// </summary>
		public void Reset()
		{
			_updateCommandMsg = null;
			_updateOnly = null;
		}


		#region Private Methods

		public string DataFileName
		{
			get { return _dataFileName; }
			set { _dataFileName = value;
			}
		}

		internal UpdateDataCommand FileData
		{
			get
			{
				// With no file name set this returns null, and the type checks in GetPatientList
				// and GetTreatments then fall through to NotSupportedException.
				if (_updateCommandMsg == null && !string.IsNullOrEmpty(_dataFileName))
				{
					Trace(1, "Loading Data File: " + _dataFileName);
					UpdateDataCommand loaded;
					using (StreamReader sr = new StreamReader(_dataFileName))
					{
						loaded = UpdateDataCommand.LoadCommandData(sr.ReadToEnd());
						sr.Close();
					}

					// A facility command validates its one facility and a facility-list command
					// each facility in it; other command types are cached without this step.
					if (loaded is UpdateFacilityCommand)
					{
						((UpdateFacilityCommand)loaded).Facility.ValidateAll();
					}
					else if (loaded is UpdateFacilityListCommand)
					{
						foreach (FacilityData fd in ((UpdateFacilityListCommand)loaded).FacilityList)
						{
							fd.ValidateAll();
						}
					}
					_updateCommandMsg = loaded;
				}
				return _updateCommandMsg;
			}
		}
		#endregion

		#region IInteractiveDataProvider Members

		/// <summary>
		/// Returns patient list XML for the facility id. A facility or facility-list file with no
		/// match yields an empty list rather than null; a single-patient file returns its patient
		/// wrapped in a PatientList element without checking alcId.
		/// </summary>
		public string GetPatientList(string alcId)
		{
			PatientDataList patientList = null;
			PatientData  patientData = null;

			if (FileData is UpdateFacilityCommand)
			{
				if (((UpdateFacilityCommand)FileData).FacilityId == alcId)
				{
					patientList = new PatientDataList(((UpdateFacilityCommand)FileData).GetPatientListNode());
				}
				else
				{
					patientList = new PatientDataList();
				}
			}
			else if (FileData is UpdateFacilityListCommand)
			{
				if (((UpdateFacilityListCommand)FileData).ContainsFacility(alcId))
				{
					patientList = new PatientDataList(((UpdateFacilityListCommand)FileData).GetPatientListNode(alcId));
				}
				else
				{
					patientList = new PatientDataList();
				}
			}
			else if (FileData is UpdatePatientCommand)
			{
				patientData = ((UpdatePatientCommand)FileData).Patient;
			}
			else
			{
				throw new NotSupportedException("File Format not supported.");
			}

			if (patientList != null)
			{
				foreach (PatientData p in patientList)
				{
					p.Validate();
				}
				return patientList.ToXMLString();
			}
			else if (patientData != null)
			{
				patientData.Validate();
				return "<PatientList>" + patientData.Node.OuterXml + "</PatientList>";
			}
			return null;
		}

		#endregion

		/// <summary>
		/// Treatments are looked up by facility and patient; when no node is found, for example a
		/// different facility id, an empty TreatmentList document is built so the caller still gets
		/// valid XML. Single-patient files are not handled and throw.
		/// </summary>
		public string GetTreatments(string alcId, string patientId)
		{

			TreatmentDataList treatmentList = null;
			XmlNode treatmentListNode = null;

			if (FileData is UpdateFacilityCommand)
			{
				if (((UpdateFacilityCommand)FileData).FacilityId == alcId)
				{
					
					treatmentListNode = ((UpdateFacilityCommand)FileData).GetTreatmentListNode(patientId);
				}
			}
			else if (FileData is UpdateFacilityListCommand)
			{
				if (((UpdateFacilityListCommand)FileData).ContainsFacility(alcId))
				{
					treatmentListNode = ((UpdateFacilityListCommand)FileData).GetTreatmentListNode(alcId, patientId);
				}
			}
			else
			{
				throw new NotSupportedException("File Format not supported.");
			}

			if (treatmentListNode == null)
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml("<TreatmentList/>");
				treatmentListNode = doc.DocumentElement;
			}
			treatmentList = new TreatmentDataList(treatmentListNode);

			if (treatmentList != null)
			{
				foreach (TreatmentData t in treatmentList)
				{
					t.Validate();
				}
				return treatmentList.ToXMLString();
			}
			return null;
		}

		#region ICoreProvider Members

		UserControl IDataProvider.ConfigurationPanel
		{
			get
			{
				if (_configPanel == null)
				{
					_configPanel = new UserControl();
				}
				return _configPanel;
			}
		}

		string ICoreProvider.Title
		{
			get { return "File Data Provider"; }
		}

		#endregion

		private void Trace(int level, string message)
		{
			if (TraceMessage != null)
				TraceMessage(this, level, message);
		}

		public string InsertReorder(string insertReorderCommand)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Reading this loads the file if needed; the result is cached until Reset, and it is false
		/// when no file name is set.
		/// </summary>
		public bool UpdateOnly
		{
			get
			{
				if(!string.IsNullOrEmpty(_dataFileName))
				{
					if (!_updateOnly.HasValue)
					{
						_updateOnly = FileData.UpdateMode == UpdateModeEnum.Update;
					}
					return _updateOnly.Value;
				}
				return false;
			}
		}
	}
}
