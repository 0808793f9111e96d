using System;
using System.Xml;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataProvider.FrameworkLTC.Properties;
using System.Data.SqlClient;
using System.Data;
using GalsaNex.Pharmacy.DataProvider.FrameworkLTC.FrameworkDirect_11;
using GalsaNex.Pharmacy.DataProvider.FrameworkLTC.FrameworkDirect;

namespace GalsaNex.Pharmacy.DataProvider.FrameworkLTC
{
	public class FrameworkServer
	{

		// NEW!!! Version 4.00.00 - LTC_SERVER - property for the framework server version
		private string _fwServerVersion = "1.0";
		/// <summary>
		/// Only the exact value "1.1" selects the 1.1 service proxy; any other value, including the
		/// default "1.0", uses the older proxy.
		/// </summary>
		public string InterfaceVersion
		{
			set { _fwServerVersion = value; }
			get { return _fwServerVersion; }
		}

		// Version 4.00.00 - LTC_SERVER - this looks like a centralized depository for test messages from the service, as an alternative to actually making web service calls
		private XmlDocument _dummyMessages = null;

		// Version 4.00.00 - LTC_SERVER - Started to carry over these now-API-method-spanning properties to database columns, and implement local storage of the data using a SqlServer database
		private string _dbConnectString;
		private string _fwDirectURL;

		/// <summary>
		/// Version 4.00.00 - LTC_SERVER - method to read the patient list of a facility from the database
		/// </summary>
		public virtual DataSet PatientListFromDB(string facilityId)
		{
			string commandText = Resources.PatientsSQL;
			using (SqlCommand command = new SqlCommand())
			{
				command.CommandText = commandText;
				command.Parameters.AddWithValue("@FacID", facilityId).DbType = DbType.AnsiString;
				return GetSQLData(command);
			}
		}

		/// <summary>
		/// Version 4.00.00 - LTC_SERVER - Started to carry over these now-API-method-spanning properties to database columns, and implement local storage of the data using a SqlServer database
		/// </summary>
		internal DataSet GetSQLData(SqlCommand command)
		{
			// A new connection is opened and closed for each query, so DBConnectionString must be
			// set before any FromDB method is called.
			using (SqlConnection conn = new SqlConnection(DBConnectionString))
			{
				conn.Open();
				command.Connection = conn;
				DataSet result = new DataSet();
				SqlDataAdapter da = new SqlDataAdapter(command);
				da.Fill(result);
				return result;	
			}
		}

		/// <summary>
		/// Version 4.00.00 - LTC_SERVER - Started to carry over these now-API-method-spanning properties to database columns, and implement local storage of the data using a SqlServer database
		/// </summary>
		public string DBConnectionString
		{
			get { return _dbConnectString; }
			set { _dbConnectString = value; }
		}

		/// <summary>
		/// Version 4.00.00 - LTC_SERVER - Started to carry over these now-API-method-spanning properties to database columns, and implement local storage of the data using a SqlServer database
		/// </summary>
		public string FrameworkDirectURL
		{
			get { return _fwDirectURL; }
			set { _fwDirectURL = value; }
		}


		/// <summary>
		/// Takes the string representation for the Framework Direct server webservice, and creates the actual webservice if it doesn't already exist
		/// </summary>
		protected FrameworkDirect.FwDirect FwDirectServer
		{
			// The proxy is created once and keeps the URL held at that moment; setting
			// FrameworkDirectURL afterwards does not change an existing proxy.
			get
			{
				if (_fwServer == null)
				{
					_fwServer = new GalsaNex.Pharmacy.DataProvider.FrameworkLTC.FrameworkDirect.FwDirect();
					_fwServer.Url = _fwDirectURL;
				}
				return _fwServer;
			}
		}
		private FrameworkDirect.FwDirect _fwServer = null;
		
		
		/// <summary>
		/// Takes the string representation for the Framework Direct server webservice, and creates the actual webservice if it doesn't already exist
		/// </summary>
		protected FrameworkDirect_11.FwDirect FwDirectServer11
		{
			get
			{
				if(_fwServer11== null)
				{
					_fwServer11 = new GalsaNex.Pharmacy.DataProvider.FrameworkLTC.FrameworkDirect_11.FwDirect();
					_fwServer11.Url = _fwDirectURL;
				}
				return _fwServer11;
			}
		}
		private FrameworkDirect_11.FwDirect _fwServer11 = null;
		

		/// <summary>
		/// With a debugger attached, every web service call is answered from the local message file
		/// instead of the live service, and RxReorder always fails with -53.
		/// </summary>
		protected bool UseDummyMessages
		{
			get {return System.Diagnostics.Debugger.IsAttached;}
		}

		
		/// <summary>
		/// Version 4.00.00 - LTC_SERVER - implemented as direct sql access rather than web service;  patient order data coming from a database now
		/// </summary>
		public virtual DataSet PatientLiteralOrderListFromDB(string facilityId, string patientId, bool includeDrugData, DateTime sinceDate)
		{
			// Unlike the other queries, this command is not disposed by a using block; GetSQLData
			// still closes its connection.
			String commandText = includeDrugData ? Resources.PatientLitOrdsSQL_DrugInfo : Resources.PatientLitOrdsSQL;

			SqlCommand command = new SqlCommand();
			command.CommandText = commandText;
			command.Parameters.AddWithValue("@FacID", facilityId).DbType = DbType.AnsiString;
			command.Parameters.AddWithValue("@PatID", patientId).DbType = DbType.AnsiString;
			// The date goes in without a fixed DbType, so its SQL type is inferred from the
			// DateTime value.
			command.Parameters.AddWithValue("@StartDate", sinceDate);

			return GetSQLData(command);
		}


		/// <summary>
		/// Version 4.00.00 - LTC_SERVER - implemented as direct sql access rather than web service
		/// </summary>
		public virtual DataSet PatientOrderListFromDB(string facilityId, string patientId, bool includeDrugData, DateTime sinceDate)
		{
			String commandText = includeDrugData ? Resources.ReordersSQL_DrugInfo : Resources.ReordersSQL;
			using (SqlCommand command = new SqlCommand())
			{
				command.CommandText = commandText;
				command.Parameters.AddWithValue("@FacID", facilityId).DbType = DbType.AnsiString;
				command.Parameters.AddWithValue("@PatID", patientId).DbType = DbType.AnsiString;
				command.Parameters.AddWithValue("@StartDate", sinceDate);

				return GetSQLData(command);
			}
		}


		/// <summary>
		/// Version 4.00.00 - LTC_SERVER - retrieves the pharmacy inventory list through the web service
		/// </summary>
		public virtual XmlNode PharmacyInventoryList(string pharmacyId)
		{	
			try
			{					
				// Values are concatenated into the XML unescaped, so a pharmacy id containing
				// markup characters changes the query document.
				string queryString = "<QueryString>" + "<PharmID>" + pharmacyId  + "</PharmID></QueryString>";				

				if (UseDummyMessages)
				{
					return _loadResult(queryString, _loadDummyFile("PharmacyInventoryList"));
				}
				else
				{
					if(InterfaceVersion=="1.1")
					{
						return _loadResult(queryString, FwDirectServer11.PharmacyInventoryList(queryString));
					}
					else
					{
						return _loadResult(queryString, FwDirectServer.PharmacyInventoryList(queryString));
					}
				}
			}
			catch (Exception e)
			{
				throw new FrameworkDirectError(e, "PharmacyInventoryList");
			}
		}


		/// <summary>
		/// Version 4.00.00 - LTC_SERVER - retrieves the sig code list through the web service
		/// </summary>
		public virtual XmlNode SigCdList()
		{
			try
			{
				if (UseDummyMessages)
				{
					// An empty query string is passed only so that an ERROR reply names an empty
					// query.
					return _loadResult("", _loadDummyFile("SigCdList"));
				}
				else
				{
					if(InterfaceVersion=="1.1")
					{
						return _loadResult("", FwDirectServer11.SigCdList());
					}
					else
					{
						return _loadResult("", FwDirectServer.SigCdList());
					}
				}
			}
			catch (Exception e)
			{	
				throw new FrameworkDirectError(e, "SigCdList");
			}
		}



		// Version 4.00.00 - LTC_SERVER - added sigcode loading from a database
		/// <summary>
		/// Execute a query and return a DataSet result for persisting the sigcodes table
		/// </summary>
		public virtual DataSet SigCdListFromDB() 
		{
			string commandText = Resources.SigCds;
			using (SqlCommand command = new SqlCommand())
			{
				command.CommandText = commandText;

				return GetSQLData(command);
			}
		}



		/// <summary>
		/// Version 4.00.00 - LTC_SERVER - Execute a query and return a DataSet result for persisting the diagnosis_codes table
		/// </summary>
		public virtual DataSet DiagnosisCodesFromDB() 
		{
			string commandText = Resources.DiagnosisCodes;
			using (SqlCommand command = new SqlCommand())
			{
				command.CommandText = commandText;

				return GetSQLData(command);
			}
		}

	
		/// <summary>
		/// Returns normally only when the service answers 0; any other code becomes a
		/// FrameworkErrorCodeException, while transport or proxy failures become a
		/// FrameworkDirectError.
		/// </summary>
		public virtual void RxReorder(string pharmacyId, string facilityId, string patientId, string RoNo)
		{
			string queryString = "<RxReorder><PharmID>" + pharmacyId + "</PharmID><FacID>" + facilityId + "</FacID><PatID>" + patientId + "</PatID><RoNo>" + RoNo + "</RoNo></RxReorder>";
			
			int returnCode = 0;
			if (UseDummyMessages)
			{
				returnCode = -53;
			}
			else
			{		
				// The try covers only the service call, so the error-code exception below is not
				// rewrapped as a FrameworkDirectError.
				try
				{
					if(InterfaceVersion=="1.1")
					{
						returnCode = FwDirectServer11.RxReorder(queryString);
					}
					else
					{
						returnCode = FwDirectServer.RxReorder(queryString);
					}
				}
				catch (Exception e)
				{	
					throw new FrameworkDirectError(e, "RxReorder");
				}
			}
			
			if (returnCode != 0)
			{
				throw new FrameworkErrorCodeException("RxReorder", returnCode);
			}
		}

		/// <summary>
		/// Returns a result XmlNode for the passed in result XML, or throws an error for a returned web service error
		/// </summary>
		private XmlNode _loadResult(string queryString, string rawXML)
		{	XmlDocument xDoc = new XmlDocument();
			// A null resolver stops the parser from fetching external DTDs or entities named in
			// the reply.
			xDoc.XmlResolver = null;

			xDoc.LoadXml(rawXML);
			XmlNode err;

			// Added an expanded error message here
			if ((err = xDoc.SelectSingleNode("ERROR")) != null)
			{
				throw new Exception(err.Attributes.GetNamedItem("Message").Value + "  (Query: " + queryString + ")"  );	// Added query so can see what the query was that led to the result
			}

			// Callers get the root element, not the document, so their XPath starts below the
			// root.
			return xDoc.DocumentElement;	
		}


		/// <summary>
		/// Loads the corresponding dummy message string that can be used while using the debugger
		/// </summary>
		private string _loadDummyFile(string commandName, params string[] paramStrings)
		{
			// The path is relative to the working directory, normally the build output folder
			// while debugging, and the file is loaded only on first use.
			string dummyFile = "..\\..\\..\\..\\_Data\\FwDirect_messages.xml";	
			if (_dummyMessages == null)
			{
				_dummyMessages = new XmlDocument();
				_dummyMessages.Load(dummyFile);
			}
			
			// Compose an xpath to retrieve a node
			string parms = "";
			// Parameters come in name/value pairs; an odd count throws IndexOutOfRangeException.
			// For ("PharmID","5") the filter becomes [@PharmID='5'].
			for(int i=0; i<paramStrings.Length; i+=2)
			{
				parms += (parms.Length == 0 ? "" : " and ") + "@" + paramStrings[i]  + "='" + paramStrings[i+1] + "'";
			}
			string xpath = parms.Length > 0 ? "[" + parms + "]" : "";

			XmlNode resultNode = _dummyMessages.SelectSingleNode("Root/" + commandName + xpath);

			if (resultNode != null)
			{
				// InnerXml is returned so that the stored reply's own root element becomes the
				// document loaded by _loadResult.
				return resultNode.InnerXml;
			}
			else
			{
				return "<ERROR Message='" + commandName + " did not return any data.'/>";  //This will be picked up by the xpath selection for the named 'ERROR' node
			}
		}

	}
}
