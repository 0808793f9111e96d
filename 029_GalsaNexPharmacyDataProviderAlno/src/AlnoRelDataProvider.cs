/*
 * Reads patient and treatment records from a SQL Server database and returns them as XML strings
 * produced by PatientDataList and TreatmentDataList. Connection and query settings are kept as
 * strings in a lazily created ConfigData and exposed through typed properties. GetPatientList runs
 * one query for the facility and then two more per patient for allergies and diagnoses.
 * GetTreatments groups rows into orders, turns each row into a schedule, and flags likely
 * duplicate orders once the whole list is built. Progress and errors are reported through the
 * TraceMessage event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Resources;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

using GalsaNex.Pharmacy.DataInterface;

namespace GalsaNex.Pharmacy.DataProvider.AlnoRel
{
	/// <summary>
	/// Operations this provider does not handle throw NotSupportedException for any input, so
	/// callers must use only the patient and treatment queries.
	/// </summary>
	public class AlnoRelDataProvider : IInteractiveDataProvider, IDataProvider, ICoreProvider
    {
		/// <summary>
		/// Built on the first read of IDataProvider.ConfigurationPanel and then reused; it receives
		/// this provider so it can read and write its settings.
		/// </summary>
		private ConfigurationPanel _configPanel;
		/// <summary>
		/// Shared store behind every setting property; created on the first access to Config.
		/// </summary>
		private ConfigData _configData;


		#region ICoreProvider Members

		/// <summary>
		/// Raised by Trace with this provider, a level and the text; if no handler is attached, the
		/// message is dropped.
		/// </summary>
		public event TraceMessageEventHandler TraceMessage;

		public event UpdateDataEventHandler UpdateData;

		public AlnoRelDataProvider()
		{
		}

		/// <summary>
		/// Lazily creates the single ConfigData, so every setting property reads and writes the
		/// same instance.
		/// </summary>
		public ConfigData Config
		{
			get
			{
				if (this._configData == null)
					this._configData = new ConfigData(this);
				return this._configData;
			}
		}


		#endregion

        #region IDataProvider Members

        /// <summary>
        /// lastCheckTime is ignored and the result is always true, so every check reports new data.
        /// </summary>
        public bool IsNewDataAvailable(DateTime lastCheckTime)
        {
            return true;
        }

        public void Reset()
        {
        }


        public string GetPharmacyList()
        {
            throw new NotSupportedException();
        }

		public string GetFacilityList()
        {
            throw new NotSupportedException();
        }

		public string GetFacility(string facilityId)
        {
            throw new NotSupportedException();
        }

		/// <summary>
		/// Returns defaultValue when the column holds DBNull; otherwise it casts the boxed value
		/// directly, so T must match the column's exact CLR type (an int column read as long throws
		/// InvalidCastException). A missing column throws from the DataRow indexer.
		/// </summary>
		private T GetRowData<T>(DataRow row, string fieldName, T defaultValue)
		{
			if (row[fieldName] is DBNull)
				return defaultValue;
			else
				return (T)row[fieldName];
		}


		private DataSet GetSQLDataSet(string sqlQuery, params Object[] paramArray)
		{
			DataSet dataSet = null;

			using (SqlConnection myConnection = new SqlConnection(ConnectionString))
			{
				myConnection.Open();

				using (SqlCommand myCommand = new SqlCommand(sqlQuery, myConnection))
				{
					for (int i = 0; i < paramArray.Length; i += 2)
						myCommand.Parameters.AddWithValue((string)paramArray[i], paramArray[i + 1]);

					dataSet = new DataSet();
					SqlDataAdapter dataAdapter = new SqlDataAdapter(myCommand);
					dataAdapter.Fill(dataSet);
				}

				myConnection.Close();
			}

			return dataSet;
		}

		/// <summary>
		/// Rebuilt from the four settings on every query, so changes made through the properties
		/// apply to the next call.
		/// </summary>
		private string ConnectionString
		{
			get
			{
				return String.Format("Server={0};user id={1};password={2};persist security info=False;Initial Catalog={3};", this.DatabaseServer, this.DatabaseUser, this.DatabasePassword, this.DatabaseName);
			}
		}

		public string GetPatientList(string alcId)
		{
			Trace(2, "Retrieving Patients for Facility '" + alcId + "'...");

			// Get raw data from SQL database
			DataSet patientResultsDataSet = GetSQLDataSet(GalsaNex.Pharmacy.DataProvider.AlnoRel.Properties.Resources.GetPatientListSQL
					, "@FacilityId", alcId);

			PatientDataList patientDataList = new PatientDataList();

			// Each result row yields exactly one PatientData, whether or not it can be read.
			foreach (DataRow rawPatientData in patientResultsDataSet.Tables[0].Rows)
			{
				// Created outside the try so the catch can attach an error to the same object.
				PatientData patientData = patientDataList.CreateNew();
				try
				{
					patientData.PatientID = GetRowData<Guid>(rawPatientData, "PatientID", Guid.Empty).ToString().ToUpper();	//Here we convert a GUID into a String for sending to the api server					
					patientData.FirstName = GetRowData<String>(rawPatientData, "FirstName", "");
					patientData.LastName = GetRowData<String>(rawPatientData, "LastName", "");
					patientData.Gender = GetRowData<String>(rawPatientData, "Gender", "M");
					patientData.Nickname = GetRowData<String>(rawPatientData, "Nickname", "");
					// DBNull dates become 1 January 1900; "01/01/1900" parses the same under
					// either day-month order.
					patientData.DOB = GetRowData<DateTime>(rawPatientData, "DOB", DateTime.Parse("01/01/1900"));
					patientData.AdminDate = GetRowData<DateTime>(rawPatientData, "AdminDate", DateTime.Parse("01/01/1900"));
					patientData.Room = GetRowData<String>(rawPatientData, "Room", "");
					// A null doctor stays null instead of becoming an empty string.
					patientData.Physician = GetRowData<String>(rawPatientData, "primarydoctor", null);
					patientData.IsActive = GetRowData<int>(rawPatientData, "IsActive", 0) != 0;
					// The setting defaults to "Y", so unless it is changed, a stored nonzero flag
					// gives an inactive patient.
					if (this.InvertPatientActive)
						patientData.IsActive = !patientData.IsActive;

					try
					{
					    // The string ID is parsed back into a Guid for the two follow-up queries;
					    // a bad ID throws here and ends in the outer catch.
					    patientData.Allergies = GetPatientAllergies(new Guid(patientData.PatientID));
					    patientData.Diagnosis = GetPatientDiagnoses(new Guid(patientData.PatientID));
					}
					catch (Exception ex)
					{
					    Trace(1, "Couldn't load Allergies/Diagnosis with following error: " + ex.Message);
					    // Rethrown so the outer catch records the error on the patient; the
					    // patient is still added there.
					    throw;
					}

					// Each patient is added exactly once: here on success, or in the catch on
					// failure.
					patientDataList.Add(patientData);
				}
				catch (Exception ex)
				{
					//leaving this in for patients the translator can't read, will skip them and show an error.						
					patientData.ValidationIssues.AddIssue(ValidationIssueLevel.Error, "Unable to process: " + ex.GetType().Name + ": " + ex.Message);

					//include patient in list even though we can't retrieve orders for them so that the 
					//server can disposition them properly(inactive the patient server side) 
					patientDataList.Add(patientData);
				}
			}

			return (patientDataList.ToXMLString());
		}

		private String GetPatientAllergies(Guid patientGuid)
		{
			return GetStringList("SELECT * FROM vi_mmt_patient_adverse_drug_reactions WHERE patientid=@patientid", "@patientid", patientGuid, "adr");
		}

		private String GetPatientDiagnoses(Guid patientGuid)
		{
			return GetStringList("SELECT * FROM vi_mmt_patient_medical_conditions WHERE patientid=@patientid", "@patientid",patientGuid, "condition");
		}

		/// <summary>
		/// Runs a one-parameter query and keeps the non-null values of fieldName; values "A" and
		/// "B" give "A, B". Returns null when there are no rows or every value is null.
		/// </summary>
		private String GetStringList(String sql, String paramName, Object paramValue, String fieldName)
		{
			List<string> list = new List<string>(); 
			{
				DataSet bedInformationData = GetSQLDataSet(sql, paramName, paramValue);
				foreach (DataRow row in bedInformationData.Tables[0].Rows)
				{
					if (!(row[fieldName] is DBNull))
						list.Add((String)row[fieldName]);
				}
			}

			if (list.Count > 0)
				return (String.Join(", ", list));
			else
				return null;
		}

		public string GetActiveRefillOrders(string alcId)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Returns A TreamentDataList object containing the treatments
		/// for the desired patient's ID
		/// </summary>
		/// <param name="patientId">Guid of desired patient ID</param>
		/// <returns>A serialized TreatmentDataList object</returns>
		public string GetTreatments(string alcId, string patientId)
        {
			Trace(2, "Retrieving Treatments for Patient '" + patientId + "'...");

			// The window starts a number of working days back (weekends skipped) and ends a number
			// of calendar days ahead.
			DateTime start_date = this.CycleQueryDaysPastDate;
			DateTime end_date = this.CycleQueryDaysFutureDate;

			DataSet treatmentResultsDataSet = GetSQLDataSet(GalsaNex.Pharmacy.DataProvider.AlnoRel.Properties.Resources.GetTreatmentListSQL
					, "@PatientId", patientId
					, "@start_date", start_date
					, "@end_date", end_date);
			Trace(3, "Treatment Data Returned.");
						
			// Group Rows that have the same UniqueId
			TreatmentDataList treatmentList = new TreatmentDataList();
			
			// Rows sharing a UniqueId form one order: the first row supplies the order fields, and
			// every row in the group supplies one schedule.
			foreach (DataTableGroup dataTableGroup in DataTableGroup.GetRowsFromDataSet(treatmentResultsDataSet.Tables[0], "UniqueId"))
			{
				// Created outside the try so the finally can add it even when reading fails.
				TreatmentData treatmentData = treatmentList.CreateNew();
				DataRow firstRow = dataTableGroup.FirstRow;

				try
				{
					treatmentData.UniqueId = GetRowData<Guid>(firstRow, "UniqueId", Guid.Empty).ToString().ToUpper();	//Here we convert a GUID into a String for sending to the api server
					treatmentData.CheckForDuplicates = true;

					Trace(3, "Adding Order '" + treatmentData.UniqueId.ToString() + "'...");

					treatmentData.BarCode = GetRowData<String>(firstRow, "NewBarCode", null);
					treatmentData.Title = GetRowData<String>(firstRow, "Title", "");
					treatmentData.StartDate = GetRowData<DateTime>(firstRow, "StartDate", DateTime.Parse("01/01/1900"));
					// One day is subtracted from the stored end date, so a null end date becomes
					// 31 December 1899. That is not after the 1900 default, so the order falls
					// back to ten years after its start date.
					treatmentData.EndDate = GetRowData<DateTime>(firstRow, "EndDate", DateTime.Parse("01/01/1900")).AddDays(-1);
					if (treatmentData.EndDate <= DateTime.Parse("01/01/1900"))
						treatmentData.EndDate = treatmentData.StartDate.AddYears(10);
					treatmentData.Instructions = GetRowData<String>(firstRow, "Instructions", null);
					treatmentData.IsPRN = GetRowData<int>(firstRow, "IsPRN", 0) != 0;
					treatmentData.TimesPerDay = GetRowData<int?>(firstRow, "TimesPerDay", null);
					treatmentData.UnitType = GetRowData<string>(firstRow, "UnitType", "");
					treatmentData.UnitSize= GetRowData<string>(firstRow, "UnitSize", "");
					// Only an exact "Y" marks the order controlled; a null reads as "N".
					treatmentData.IsControlled = (GetRowData<string>(firstRow, "IsControlled", "N") == "Y");
					// IsRepeat is read as a bool; a null counts as not repeating, which makes
					// InsertOnly true.
					treatmentData.InsertOnly = !GetRowData<bool>(firstRow, "IsRepeat", false);
					//If for some reason we don't have a valid end date, make it one now
					if (treatmentData.EndDate <= DateTime.Parse("01/01/1900"))
						treatmentData.EndDate = treatmentData.StartDate.AddYears(10);

					// Raw strings of rejected times, reported together on the order after all
					// schedules are read.
					List<String> badAdminTimes = new List<string>();

					// examine order schedules
					foreach (DataRow rawScheduleData in dataTableGroup.AllRows)
					{
						ScheduleData scheduleData = treatmentData.Schedules.CreateNew();
						// A null dosage reads as "0". Text that does not parse leaves Dosage unset
						// and adds a warning, but the schedule can still be kept.
						String strDosage = GetRowData<String>(rawScheduleData, "Dosage", "0");
						decimal dosage;
						if (decimal.TryParse(strDosage, out dosage))
							scheduleData.Dosage = dosage;
						else
							treatmentData.ValidationIssues.AddIssue(ValidationIssueLevel.Warning, "Unrecognized Dosage Specified: " + strDosage);

						scheduleData.Daily = GetRowData<int>(rawScheduleData, "Daily", 0) != 0;
						scheduleData.Sunday = GetRowData<int>(rawScheduleData, "Sunday", 0) != 0;
						scheduleData.Monday = GetRowData<int>(rawScheduleData, "Monday", 0) != 0;
						scheduleData.Tuesday = GetRowData<int>(rawScheduleData, "Tuesday", 0) != 0;
						scheduleData.Wednesday = GetRowData<int>(rawScheduleData, "Wednesday", 0) != 0;
						scheduleData.Thursday = GetRowData<int>(rawScheduleData, "Thursday", 0) != 0;
						scheduleData.Friday = GetRowData<int>(rawScheduleData, "Friday", 0) != 0;
						scheduleData.Saturday = GetRowData<int>(rawScheduleData, "Saturday", 0) != 0;

						// Values of 0 or 1 leave EveryNDays and InitialDelayDays unset; only
						// larger values set both.
						if (GetRowData<int>(rawScheduleData, "everyndays", 0) > 1)	// if not initialized or == 1, then leave everyNDays = null
						{
							scheduleData.EveryNDays = GetRowData<int>(rawScheduleData, "everyndays", 0);
							scheduleData.InitialDelayDays = GetRowData<int>(rawScheduleData, "initialdelaydays", 0);
						}

						// Retrieve the Administration TimeOfDay
						String rawTimeString = GetRowData<String>(rawScheduleData, "TimeOfDay", "").Trim();

						Trace(5, "Adding Admin Time '" + rawTimeString + "' ...");

						String timeFormattingError = "";
						DateTime? timeOfDay = this.CalculateAdminTime(rawTimeString, ref timeFormattingError);
						// A parsed time with no error adds the schedule. An error keeps it out and
						// records the issue and the raw string. A null time with no error (empty
						// text or "%") drops the schedule silently.
						if (timeOfDay != null || timeFormattingError.Length > 0)
						{
							if (timeOfDay != null)
								scheduleData.TimeOfDay = timeOfDay.Value;
							if (timeFormattingError.Length > 0)
							{
								//remember these so we can show them in the validation issues for order
								badAdminTimes.Add(rawTimeString);
								scheduleData.ValidationIssues.AddIssue(ValidationIssueLevel.Warning, timeFormattingError);

								Trace(5, "Admin Time '" + rawTimeString + "' Invalid!");
							}
							else
							{
								treatmentData.Schedules.Add(scheduleData);
							}
						}
					}
					if (badAdminTimes.Count > 0)
						treatmentData.ValidationIssues.AddIssue(ValidationIssueLevel.Important, "Unrecognized Admin Times Specified: " + String.Join(",", badAdminTimes.ToArray()));
				}
				catch (Exception ex)
				{
					// Fields set before the exception keep their values; the order is still added
					// in the finally.
					treatmentData.ValidationIssues.AddIssue(ValidationIssueLevel.Error, "Unable to process: " + ex.GetType().Name + ": " + ex.Message);
				}
				finally
				{
					treatmentList.Add(treatmentData);
				}
            }

			// Runs only after every order is built, because each key is compared against all
			// earlier orders.
			this.CheckForPossibleDuplicates(treatmentList);

            return (treatmentList.ToXMLString());
        }

		/// <summary>
		/// AlnoRel Treatment Admin Times are stored as string, and can be a lot of different things.
		/// This function attempts to convert the various forms of time strings into what our server is
		/// expecting - a datetime type that only has the time information in it.
		/// </summary>
		/// <param name="adminTimeString">admin string from the database</param>
		/// <param name="formattingError">set to an error message if the admin string is not recognized</param>
		/// <returns>admin time in datetime format - null if invalid</returns>
		private DateTime? CalculateAdminTime(String adminTimeString, ref String formattingError)
		{
			DateTime timeOfDay;
			try
			{
				if (!String.IsNullOrEmpty(adminTimeString))
				{
					//a date with no time is interpretted as midnight
					//check for that, and make sure the date if for today without any other information
					if (DateTime.TryParse(adminTimeString, out timeOfDay) && timeOfDay.Date == DateTime.Today && adminTimeString.IndexOf('-') < 0)
					{
						return timeOfDay;//DateTime - most common format
					}
					else
					{
						// Hour-only forms: "8PM" gives 12 + 8 = 20:00, "12AM" gives 12 % 12 =
						// 0:00, and "12PM" gives 12 + 0 = 12:00.
						adminTimeString = adminTimeString.ToUpper();
						if (adminTimeString.EndsWith("AM"))
						{
							int hour = int.Parse(adminTimeString.Substring(0, adminTimeString.Length - 2));
							return new DateTime(1900, 1, 1, hour % 12, 0, 0);//Hour only
						}
						else if (adminTimeString.EndsWith("PM"))
						{
							int hour = int.Parse(adminTimeString.Substring(0, adminTimeString.Length - 2));
							return new DateTime(1900, 1, 1, 12 + hour % 12, 0, 0);//Hour only
						}
						else if (adminTimeString == "NOON")
						{
							return new DateTime(1900, 1, 1, 12, 0, 0);//Hour only
						}
						else if (adminTimeString == "MIDNIGHT")
						{
							return new DateTime(1900, 1, 1, 0, 0, 0);//Midnight
						}
						else if (adminTimeString == "%")
						{
							// "%" yields no time and no error, so the caller drops that schedule
							// without a warning.
							return null;
						}
						else
						{
							formattingError = "AdminTime '" + adminTimeString + "' Not Recognized.";
							return null;
						}
					}
				}
			}
			catch
			{
				// Failures from int.Parse or from an out-of-range hour in the DateTime constructor
				// end here and are reported as unrecognized.
				formattingError = "AdminTime '" + adminTimeString + "' Not Recognized.";
				return null;
			}
			// Reached only for null or empty input: the result is no time and no error.
			return null;
		}

		/// <summary>
		/// The key is the upper-case title plus the end date. The first order with a key is stored,
		/// and each later match warns both itself and that first order, so with three matches the
		/// first order gets two warnings.
		/// </summary>
		internal void CheckForPossibleDuplicates(TreatmentDataList treatments)
		{
			Dictionary<string, TreatmentData> peekKey = new Dictionary<string, TreatmentData>();

			foreach (TreatmentData t in treatments)
			{
				string keyString = t.Title.ToUpper() + "|" + t.EndDate.ToString("yyyy-MM-dd");

				if (peekKey.ContainsKey(keyString))
				{
					//this is highly-likely to be a duplicate order
					string issueText = "Treatment Name and EndDate is duplicated in AlnoRel.  Please verify.";
					t.ValidationIssues.AddIssue(ValidationIssueLevel.Warning, issueText);
					peekKey[keyString].ValidationIssues.AddIssue(ValidationIssueLevel.Warning, issueText);
				}
				else
				{
					peekKey.Add(keyString, t);
				}
			}
		}

		#endregion

		/// <summary>
		/// Connection settings are stored as strings in Config and default to empty.
		/// </summary>
		public string DatabaseName
		{
			get { return this.Config.GetValue("DatabaseName", ""); }
			set { this.Config.SetValue("DatabaseName", value); }
		}

		public string DatabaseServer
		{
			get { return this.Config.GetValue("DatabaseServer", ""); }
			set { this.Config.SetValue("DatabaseServer", value); }
		}

		public string DatabaseUser
		{
			get { return this.Config.GetValue("DatabaseUser", ""); }
			set { this.Config.SetValue("DatabaseUser", value); }
		}

		public string DatabasePassword
		{
			get { return this.Config.GetValue("DatabasePassword", ""); }
			set { this.Config.SetValue("DatabasePassword", value); }
		}

		public bool InvertPatientActive
		{
			get { return (this.Config.GetValue("InvertPatientActive", "Y") == "Y"); }
			set { this.Config.SetValue("InvertPatientActive", (value ? "Y" : "N")); }
		}

		public int CycleQueryDaysPast
		{
			// The stored text goes through int.Parse, so a non-numeric value throws
			// FormatException. The default 0 makes the past date today.
			get { return int.Parse(this.Config.GetValue("CycleQueryDaysPast", "0")); }
			set { this.Config.SetValue("CycleQueryDaysPast", value.ToString()); }
		}

		public DateTime CycleQueryDaysPastDate
		{
			get { return CalculateWorkDaysOffset(DateTime.Today, -this.CycleQueryDaysPast); }
		}

		public int CycleQueryDaysFuture
		{
			// Defaults to 28 calendar days ahead of today.
			get { return int.Parse(this.Config.GetValue("CycleQueryDaysFuture", "28")); }
			set { this.Config.SetValue("CycleQueryDaysFuture", value.ToString()); }
		}

		public DateTime CycleQueryDaysFutureDate
		{
			get { return DateTime.Today.AddDays(this.CycleQueryDaysFuture); }
		}

		/// <summary>
		/// Steps one day at a time in the direction of offset and counts only weekdays. From a
		/// Monday with offset -1, Sunday and Saturday are skipped and Friday is returned. An offset
		/// of 0 returns fromDate.Date, even when it falls on a weekend.
		/// </summary>
		public DateTime CalculateWorkDaysOffset(DateTime fromDate, int offset)
		{
			int currentOffset = 0;
			DateTime calcDate = fromDate.Date;
			while (currentOffset != offset)
			{
				calcDate = calcDate.AddDays(Math.Sign(offset));
				//Take out weekends for now
				if (calcDate.DayOfWeek != System.DayOfWeek.Saturday && calcDate.DayOfWeek != System.DayOfWeek.Sunday)
					currentOffset += Math.Sign(offset);
			}
			return calcDate;
		}

		#region IDataProvider Members

		UserControl IDataProvider.ConfigurationPanel
		{
			get
			{
				// Created once on first request and reused for later requests.
				if (this._configPanel == null)
					this._configPanel = new ConfigurationPanel(this);
				return this._configPanel;
			}
		}

		#endregion

		#region ICoreProvider Members

		string ICoreProvider.Title
		{
			get { return "AlnoRel Data Provider"; }
		}

		#endregion

		/// <summary>
		/// Logs the specified message via the TraceMessage event.
		/// </summary>
		/// <param name="level">The trace level (0-5; higher is more verbose).</param>
		/// <param name="message">The trace message to write to the log.</param>
		private void Trace(int level, string message)
		{
			// Copies nothing: with no subscriber the message is discarded and no exception is
			// raised.
			if (this.TraceMessage != null)
				this.TraceMessage(this, level, message);
		}

		public string InsertReorder(string insertReorderCommand)
		{
			throw new NotSupportedException();
		}

		public bool UpdateOnly
		{
			// Always true for this provider.
			get { return true; }
		}
	}
}
