/*
 * Static helpers for walking a control's parent chain by type, parsing clock-time strings, reading
 * version and resource strings, indenting XML, sending email with failures only logged, finding an
 * assisted living center by pharmacy code, and setting up and starting a DataConnection upload.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Diagnostics;
using System.Linq;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Business.Base;
using GalsaNex.Pharmacy.DataInterface.Data;
using System.Xml.XPath;

namespace GalsaNex.Pharmacy.DataInterface.Util
{
	public class Utilities
	{
		#region Mouse Event Methods

		public static bool IsChildOfType(Control cntrl, Type type)
		{
			// Only an exact type match counts, so a subclass of type does not match. The search
			// climbs Parent until a match is found or a control with no parent returns false.
			if (cntrl.GetType() == type)
			{
				return true;
			}
			else
			{
				// check parent
				return ((cntrl.Parent != null) && IsChildOfType(cntrl.Parent, type));
			}
		}

		public static bool IsChildOfType(Control cntrl, string typeName)
		{
			// Compares the full type name, and also accepts any name ending in typeName, so "Form"
			// matches a type named MainForm as well as Form.
			if (cntrl.GetType().ToString().Equals(typeName) || cntrl.GetType().ToString().EndsWith(typeName) )
			{
				return true;
			}
			else
			{
				// check parent
				return ((cntrl.Parent != null) && IsChildOfType(cntrl.Parent, typeName));
			}
		}

		/// <summary>
		/// Returns the control itself when it matches, otherwise the nearest matching ancestor, or
		/// null at the top of the chain.
		/// </summary>
		public static Control GetParentOfType(Control cntrl, Type type)
		{
			if (cntrl.GetType() == type)
			{
				return cntrl;
			}
			else
			{
				// check parent
				if (cntrl.Parent != null)
				{
					return GetParentOfType (cntrl.Parent, type);
				}
				return null;
			}
		}

		public static Control GetParentOfType(Control cntrl, string typeName)
		{
			if (cntrl.GetType().ToString().Equals(typeName) || cntrl.GetType().ToString().EndsWith(typeName))
			{
				return cntrl;
			}
			else
			{
				// check parent
				if (cntrl.Parent != null)
				{
					return GetParentOfType(cntrl.Parent, typeName);
				}
				return null;
			}
		}

		#endregion

		#region Time Conversion Methods

		public static bool IsValidTime(string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				return false;
			}
			// A dash marks a range, and both sides must be valid times. Only the first two parts
			// are checked.
			if (value.Contains("-"))
			{
				var parts = value.Split('-');
				//  time range...
				return IsValidTime(parts[0]) && IsValidTime(parts[1]);
			}
			//  check and strip off PM and AM first
			bool isPM = value.Trim().ToUpper().EndsWith("PM");
			string timeStr = value.Replace(":", "").Replace(" ", "").Replace("AM", "").Replace("PM", "");
			int timeValue;
			if (int.TryParse(timeStr, out timeValue))
			{
				if (timeStr.Length < 4)
				{
					// Worked examples: "9PM" becomes "2100" and "9" becomes "0900". Three digits
					// split after the first: "930PM" becomes "2130" and "930" becomes "0930". Four
					// digits skip padding.
					if (timeStr.Length < 3)
					{
						// A one- or two-digit hour gets zero minutes: "9" gives "0900" and "9PM" gives
						// "2100".
						if (isPM)
						{
							timeStr = string.Format("{0}00", timeValue + 12);
						}
						else
						{
							timeStr = string.Format("0{0}00", timeValue);
						}
					}
					else
					{
						if (isPM)
						{
							timeStr = string.Format("{0}{1}", int.Parse(timeStr.Substring(0, 1)) + 12, timeStr.Substring(1));
						}
						else
						{
							timeStr = string.Format("0{0}{1}", timeStr.Substring(0, 1), timeStr.Substring(1));
						}
					}
					// A two-digit morning hour is padded one zero too many: "10" becomes "01000",
					// which is cut back to "1000".
					if (timeStr.Length > 4)
					{
						timeStr = timeStr.Substring(1);
					}
				}
				// A fixed date and seconds are added so that the exact parse checks hour 00-23 and
				// minute 00-59; "0975" fails on minute 75.
				timeStr = "19000101" + timeStr + "00";
				DateTime junkDate;
				return (DateTime.TryParseExact(timeStr, "yyyyMMddHHmmss", null, System.Globalization.DateTimeStyles.None, out junkDate));
			}
			return false;
		}

        /// <summary>
        /// Normalizes the text the same way IsValidTime does, but without range support or a null
        /// check. Text that does not parse as an integer throws; an out-of-range hour or minute
        /// throws from the DateTime constructor. The date part is today's local date.
        /// </summary>
        public static DateTime ConvertToDateTime(string value)
		{
			bool isPM = value.Trim().ToUpper().EndsWith("PM");
			string timeStr = value.Replace(":", "").Replace(" ", "").Replace("AM", "").Replace("PM", "");
			int timeValue;
			if (int.TryParse(timeStr, out timeValue))
			{
				if (timeStr.Length < 4)
				{
					if (timeStr.Length < 3)
					{
						if (isPM)
						{
							timeStr = string.Format("{0}00", timeValue + 12);
						}
						else
						{
							timeStr = string.Format("0{0}00", timeValue);
						}
					}
					else
					{
						if (isPM)
						{
							timeStr = string.Format("{0}{1}", int.Parse(timeStr.Substring(0, 1)) + 12, timeStr.Substring(1));
						}
						else
						{
							timeStr = string.Format("0{0}{1}", timeStr.Substring(0, 1), timeStr.Substring(1));
						}
					}
					if (timeStr.Length > 4)
					{
						timeStr = timeStr.Substring(1);
					}
				}
				//  create a date from this time
				return new DateTime(DateTime.Now.Year,
					DateTime.Now.Month, DateTime.Now.Day,
					Convert.ToInt32(timeStr.Substring(0, 2)),
					Convert.ToInt32(timeStr.Substring(2,2)), 0);
			}
			throw new Exception("Not a valid time: " + value);
		}

        /// <summary>
        /// Keeps the date of the first value and takes the hour through millisecond from the
        /// second; the result's Kind is Unspecified.
        /// </summary>
        public static DateTime ReplaceTime(DateTime dateToUpdate, DateTime timeToUse)
        {
            return new DateTime(dateToUpdate.Year, dateToUpdate.Month, dateToUpdate.Day,
                timeToUse.Hour, timeToUse.Minute, timeToUse.Second, timeToUse.Millisecond);
        }

		#endregion

		#region File Versioning Methods


		public static string NCPDP2017_NewRx
		{
			get
			{
				return Properties.Resources.NCPDP_2017_NEWRX;
			}
		}

		public static string NCPDP2017_Request
		{
			get
			{
				return Properties.Resources.NCPDP_2017_REQUEST;
			}
		}

		public static string ProductFileVersion
		{
			get
			{
				// Reads the file version of the running assembly from its file on disk.
				return System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileVersion;
			}
		}

		public static string GetFileVersion(string filename)
		{
			FileVersionInfo info = FileVersionInfo.GetVersionInfo(filename);
			return info.FileVersion;
		}

		#endregion

		#region Xml

		/// <summary>
		/// Returns the input re-written with indentation, or an empty string if it cannot be parsed
		/// or written.
		/// </summary>
		public static string PrettyXml(string XML)
		{
			string PrettyXML = "";
			try
			{
				using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream())
				{
					using (XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, System.Text.Encoding.Unicode))
					{
						XmlDocument xmlDocument = new XmlDocument();
						try
						{
							xmlDocument.LoadXml(XML);
							xmlTextWriter.Formatting = Formatting.Indented;
							xmlDocument.WriteContentTo(xmlTextWriter);
							xmlTextWriter.Flush();
							memoryStream.Flush();

							// Prepare the stream for Read operation
							memoryStream.Position = 0;

							// Extract the text from the StreamReader.
							System.IO.StreamReader readr = new System.IO.StreamReader(memoryStream);
							PrettyXML = readr.ReadToEnd();
						}
						catch (XmlException)
						{
							// not xml format - return empty text, do not output error
						}
					}
				}
			}
			catch
			{
				// return empty text - do not show err
			}
			return PrettyXML;
		}
		#endregion

		#region SendEmail

		public static void SendEmailMessage(string toList, string subject, string message)
		{
			try
			{
				// Only the recipients, subject and body vary; all other arguments are fixed.
				SendEmail.Execute(toList, subject, message, "", "", false, 99, "", null, "");
			}
			catch (Exception ex)
			{
				// ignore all errors and just log a message.
				ActivityLog.Trace(0, string.Format("SendEmail Failed: {0}", ex));
			}
		}

		#endregion

		#region Assisted Living Center Lookup

		/// <summary>
		/// Searches the cached list for the current pharmacy's organization and skips archived
		/// centers. If no direct match is found and isRalvotia is true, the code is split on '|'.
		/// The first center with any code whose first two parts equal those of the input is chosen,
		/// so "A|B|C" matches a stored "A|B|D".
		/// </summary>
		public static AssistedLivingCenterInfo GetAssistedLivingCenterByAlcCode(string alcCode, bool isRalvotia = false)
        {
            AssistedLivingCenterList alcList = GalsaNex.Pharmacy.DataInterface.UploadSupportDataCache.GetALCList(EnvironmentInfo.CurrentPharmacy.OrganizationId);
            var alcInfo = alcList.FirstOrDefault(alc => alc.Status != OrganizationStatus.Archive && alc.PharmacyCodeExists(alcCode));
            if (alcInfo == null && isRalvotia == true)
            {
                string[] facilityParts = alcCode.Split('|');
                // A code without '|' has one part and gets no fallback match.
                if (facilityParts.Length > 1)
                {
                    foreach (AssistedLivingCenterInfo item in alcList)
                    {
                        string[] matchParts = item.PharmacyALCCodeArray.Select(codeItem => codeItem.Split('|')).FirstOrDefault(codeParts => codeParts.Length > 1 && codeParts[0] == facilityParts[0] && codeParts[1] == facilityParts[1]);
                        if (matchParts != null && item.Status != OrganizationStatus.Archive)
                        {
                            alcInfo = item;
                            alcCode = String.Join("|", matchParts);
                            break;
                        }
                    }
                }
            }
            return alcInfo;
        }

        #endregion


        #region Common Data Upload Execution methods

        /// <summary>
        /// Builds a connection in update-only mode with full validation off; both save flags follow
        /// saveData, and trace level is 3. The cache is cleared and the callback subscribed before
        /// BeginProcessing, so status updates from processing reach the caller. The connection is
        /// returned for the caller to follow.
        /// </summary>
        public static DataConnection StartUpdate(IDataProvider provider, FacilityData facilData, bool saveData, bool usePatUniqueId,
			                                  Commands.UpdateDataCommand cmd, Engines.Base.BaseEngine.StatusUpdatedEvent callBack, string sourceMessage)
        {
			DataConnection dataProvider = new DataConnection(provider);
			dataProvider.PharmacyId = EnvironmentInfo.CurrentPharmacy.OrganizationId;
			dataProvider.ValidateAll = false;
			dataProvider.SaveAll = saveData;
			dataProvider.SaveValid = saveData;
			dataProvider.UpdateOnly = true;
			dataProvider.FacilityDataInput = facilData;
			dataProvider.TraceLevel = 3; 
			dataProvider.SourceEventMessage = sourceMessage;
			dataProvider.UpdateCommand = cmd;
			dataProvider.ClearCache();
			dataProvider.StatusUpdated += callBack;

			XmlDocument commandDoc = new XmlDocument();
			// The command result starts from fixed XML that asks for trace data to be returned.
			commandDoc.LoadXml("<UploadResult><Parameters><ReturnTraceData>1</ReturnTraceData></Parameters></UploadResult>");
			Commands.UpdateDataResult commandData = new Commands.UpdateDataResult(commandDoc.DocumentElement);
			dataProvider.CommandResult = commandData;

			dataProvider.BeginProcessing();
			return dataProvider;
        }

		#endregion

	}
}
