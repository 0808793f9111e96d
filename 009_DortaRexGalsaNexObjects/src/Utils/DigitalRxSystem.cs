/*
 * Wraps a prescribing web service. Each call builds a fresh SOAP proxy and sender header through
 * GetService, fills a request object from plain arguments, and turns a failure status into a
 * DigitalRxException. The vendor and practice credentials come from the constructor and are shared
 * by every call. The other methods take a provider username and password, the kind of login
 * RegisterPhysician returns. GetConnectUrl calls GetConnectToken, so building that URL also
 * performs an HTTP request. Local record GUIDs are sent through ShortGuid, and phone numbers are
 * reduced to digits first.
 */
using System;
using System.IO;
using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;

namespace DortaRex.GalsaNex.Objects.Utils
{
    public class DigitalRxSystem
    {
        private string _vendorId;
        private string _vendorPwd;
        private string _practiceId;
        private string _DrxUrl = "https://partners-qa.h2hdigitalrx.com";

        public DigitalRxSystem(string vendorId, string vendorPwd, string practiceId, string DigitalRxUrl)
        {
            // The URL is used as a prefix and every path appended below begins with "/", so a
            // trailing slash here would give a double slash.
            _DrxUrl = DigitalRxUrl;

            _vendorId = vendorId;
            _vendorPwd = vendorPwd;
            _practiceId = practiceId;
        }

        public PhysicianLogin RegisterPhysician(Guid userGuid, string firstName, string lastName, string middleName,
            string userSuffix, string npi, string address1, string address2, string city, string state, string zip,
            string clinicName, string workPhone, string fax)
        {
            DigitalRxWebService.SenderInformation si;
            // A null username means the sender header carries only vendor and practice
            // credentials, with no provider login.
            DigitalRxWebService.DigitalRxIntegrationServicesV4Service ws = GetService(null, null, out si);
            DigitalRxWebService.DigitalRxStatus status = new DigitalRxWebService.DigitalRxStatus();

            DigitalRxWebService.PhysicianInformation physician = new DigitalRxWebService.PhysicianInformation();
            // The local user GUID, uppercased with its hyphens removed, is the identifier sent for
            // the physician.
            physician.physicianUniqueIdentifier = ShortGuid(userGuid);

            physician.firstName = firstName;
            physician.middleName = middleName;
            physician.lastName = lastName;
            physician.suffix = userSuffix;
            physician.npiNumber = npi;
            physician.addressLine1 = address1;
            physician.addressLine2 = address2;
            physician.city = city;
            physician.zip = zip;
            physician.state = state;
            physician.country = "USA";
            physician.clinicName = clinicName;
            physician.workPhone1 = FormatPhone(workPhone);
            physician.fax = FormatPhone(fax);

            DigitalRxWebService.PhysicianInformation pInfo = ws.registerPhysician(si, out status, "", physician);
            // Success is judged by a returned user id rather than by the status code; with no id,
            // the status message becomes the exception text.
            if (pInfo.drxUserId == null)
                throw new DigitalRxException(status);

            return new PhysicianLogin()
            {
                Username = pInfo.drxUserId,
                Password = pInfo.drxPassword,
            };
        }

        public string RegisterPatient(string username, string password, Guid patientGuid, string firstName,
            string lastName, string address1, string address2, string city, string state, string zip, string phone,
            DateTime dob, string gender)
        {
            DigitalRxWebService.SenderInformation si;
            DigitalRxWebService.DigitalRxIntegrationServicesV4Service ws = GetService(username, password, out si);
            DigitalRxWebService.DigitalRxStatus status = new DigitalRxWebService.DigitalRxStatus();

            DigitalRxWebService.patientInfo patient = new DigitalRxWebService.patientInfo();
            patient.patientUniqueIdentifier = ShortGuid(patientGuid);

            patient.firstName = firstName;
            patient.middleName = null;
            patient.lastName = lastName;
            patient.addressLine1 = address1;
            patient.addressLine2 = address2;
            patient.city = city;
            patient.zip = zip;
            patient.state = state;
            patient.country = "USA";
            patient.telephone = FormatPhone(phone);
            // The invariant culture keeps the slashes and digit order fixed whatever the thread
            // culture is, so 5 March 1980 becomes "03/05/1980".
            patient.dob = dob.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            patient.gender = gender;

            string facilityId = null;

            string drxPatientId = ws.registerPatient(si, patient, out status, facilityId);

            // Any nonzero status code throws. On zero, the service-assigned patient id is
            // returned; it is the value the medication and connect-URL methods take as their
            // patient id.
            if (status.code != 0)
            {
                throw new DigitalRxException(status);
            }
           
            return drxPatientId;
        }

        internal DortaRex.GalsaNex.Objects.DigitalRxWebService.DigitalRxMedicationHistoryData[] GetMedications(string username, string password, string patientDrxId
            , string firstName, string lastName, DateTime dateOfBirth, DateTime fromDate, DateTime toDate)
        {
            DigitalRxWebService.SenderInformation si;
            DigitalRxWebService.DigitalRxIntegrationServicesV4Service ws = GetService(username, password, out si);
            DigitalRxWebService.DigitalRxStatus status = new DigitalRxWebService.DigitalRxStatus();

            DigitalRxWebService.patientInfo patient = new DigitalRxWebService.patientInfo();
            patient.lastName = lastName;
            patient.firstName = firstName;

            patient.dob = dateOfBirth.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            // Unlike at registration, the identifier here is the id passed in as patientDrxId, not
            // a ShortGuid.
            patient.patientUniqueIdentifier = patientDrxId;

            // Only year, month and day are sent, so the time parts of fromDate and toDate are
            // dropped.
            DortaRex.GalsaNex.Objects.DigitalRxWebService.DrxDate drxFromDate = new DortaRex.GalsaNex.Objects.DigitalRxWebService.DrxDate()
            {
                year = fromDate.Year,
                month = fromDate.Month,
                day = fromDate.Day
            };

            DortaRex.GalsaNex.Objects.DigitalRxWebService.DrxDate drxToDate = new DortaRex.GalsaNex.Objects.DigitalRxWebService.DrxDate()
            {
                year = toDate.Year,
                month = toDate.Month,
                day = toDate.Day
            };

            DigitalRxWebService.DigitalRxMedicationHistoryData[] meds = ws.getDigitalRxMedicationHistory(si, out status, "", patient, drxFromDate, drxToDate, false);
            // A nonzero code with a blank message does not throw, and meds is returned as the
            // service gave it.
            if (status.code != 0)
            {
                //Check for 'no patient found' errors. Seems to get these occassionally that it wasn't sent right when it was created or something.
                if (!String.IsNullOrWhiteSpace(status.digitalRxMessage)) {
                    throw new DigitalRxException(status);
                }
            }
            return meds;
        }

        private DigitalRxWebService.DigitalRxIntegrationServicesV4Service GetService(string username, string password, out DigitalRxWebService.SenderInformation si)
        {
			// A new proxy is created per call, so no state is kept between requests apart from the
			// fields.
			DigitalRxWebService.DigitalRxIntegrationServicesV4Service ws = new DigitalRxWebService.DigitalRxIntegrationServicesV4Service();
            ws.Url = _DrxUrl + "/services/v4/PartnerIntegrationService";

            si = new DigitalRxWebService.SenderInformation();
            si.practiceId = _practiceId;
            si.vendorId = _vendorId;
            si.vendorPassword = _vendorPwd;
            // Both Ext fields are set to "1" on every request.
            si.practiceUniqueIdentifierExt = "1";
            si.vendorUniqueIdentifierExt = "1";

            // Provider credentials are added only when a username is given; the password is copied
            // even if it is null.
            if (username != null)
            {
                si.drxProviderId = username;
                si.drxProviderPwd = password;
            }

            return ws;
        }

        public string GetConnectToken()
        {
            // The vendor password is URL encoded, as in GetConnectUrl; the ids are inserted
            // without encoding.
            WebRequest request = WebRequest.Create(string.Format(_DrxUrl + "/services/httpService.do?function=getToken&vendorId={0}&vendorPwd={1}&practiceId={2}", _vendorId, HttpUtility.UrlEncode(_vendorPwd), _practiceId));
            string token;
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                token = reader.ReadToEnd();
            }
            // The reply is read as text. For "TOKEN=abc123", the part after the first "=" is
            // returned, giving "abc123". Any reply without "TOKEN=" yields null.
            if (token.Contains("TOKEN="))
            {
                return token.Substring(token.IndexOf("=") + 1);
            }
            else
            {
                return null;
            }
        }

        public string GetConnectUrl(string username, string password, string drxPatientId, Guid patientGuid)
        {
            string encPassword = HttpUtility.UrlEncode(password);
            string encVendorPwd = HttpUtility.UrlEncode(_vendorPwd);

            // The token request runs on each call, so an exception from GetResponse surfaces here.
            // A null token is rendered by string.Format as an empty token value. Both passwords
            // are URL encoded; the other values are inserted as given.
            return string.Format(_DrxUrl + "/drx/rxpad/integration.do?function=drxWebIntegration&userId={0}&password={1}&prescriptionMode=newrx&vendorId={2}&vendorPwd={3}&practiceId={4}&patientId={5}&hostSystemPatientIdentifier={6}&token={7}",
                username, encPassword, _vendorId, encVendorPwd, _practiceId, drxPatientId, ShortGuid(patientGuid), GetConnectToken());
        }

		/// <summary>
        /// Shorthand for a GUID, for DigitalRX
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private static string ShortGuid(Guid id)
        {
            // A GUID that prints as "a1b2c3d4-0000-1111-2222-333344445555" becomes
            // "A1B2C3D4000011112222333344445555", 32 hex characters.
            return id.ToString().ToUpper().Replace("-", "");
        }

        /// <summary>
        /// DigtialRX only accepts certain formats of phone numbers, numbers only.
        /// </summary>
        /// <param name="phone"></param>
        /// <returns></returns>
        private static string FormatPhone(string phone)
        {
            if (!String.IsNullOrEmpty(phone))
            {
                string phoneRet = "";
                // Every run of digits is kept in order and everything else is dropped, so "(555)
                // 123-4567" gives "5551234567". A value with no digits gives an empty string,
                // while null or empty is returned unchanged.
                MatchCollection matches = Regex.Matches(phone, "[0-9]+");
                foreach (Match m in matches)
                {
                    phoneRet += m.Value;
                }
                return phoneRet;
            }
            return phone;
        }
    }

    [Serializable]
    public class DigitalRxException : Exception {


        /// <summary>
        /// The exception message is the digitalRxMessage of the status that caused it.
        /// </summary>
        public DigitalRxException(DigitalRxWebService.DigitalRxStatus status) : base(status.digitalRxMessage) { }


        /// <summary>
        /// This serialization constructor lets the [Serializable] exception be rebuilt from
        /// serialized data.
        /// </summary>
        protected DigitalRxException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }


        public DigitalRxException() { }
    }
}
