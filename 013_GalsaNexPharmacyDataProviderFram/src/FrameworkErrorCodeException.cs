/*
 * Turns a negative integer code returned by a Framework call into an exception that carries a
 * short identifier and a readable description. The constructor picks both strings with a single
 * switch over the code. ErrorId, ErrorDescription and Message only read those strings afterwards,
 * so they are fixed once the object is built. Codes without a matching case still produce an
 * exception, with the number written into both strings.
 */
using System;
using System.Net;
using System.Web.Services;
using System.Web.Services.Protocols;
using GalsaNex.Pharmacy.DataInterface;

namespace GalsaNex.Pharmacy.DataProvider.FrameworkLTC
{
    internal class FrameworkErrorCodeException : Exception
    {
        private string _errorId;        // one code of a group of codes like "ERR_BAD_INVENID"
        private string _errorText;      // detailed text corresponding to the _errorId

        /// <summary>
        /// Every path through the switch assigns both fields, so neither property returns null for
        /// any code passed in.
        /// </summary>
        public FrameworkErrorCodeException(string messageName, int errorCode)
        {
            // The cases are listed out of numeric order, but each code appears only once, so the
            // order never changes which case is chosen; for example, -53 yields the id
            // "ERR_NO_REFILLS" and the text "No more refills available.".
            switch (errorCode)
            {
                case -4:
                    _errorId = "ERR_BAD_FACID";
                    _errorText = "Facility Id invalid";
                    break;
                case -5:
                    _errorId = "ERR_BAD_PATID";
                    _errorText = "Patient Id invalid";
                    break;
                case -22:
                    _errorId = "ERR_BAD_PHARM_ID";
                    _errorText = "Pharmacy Id invalid";
                    break;
                case -37:
                    _errorId = "ERR_BAD_RONO";
                    _errorText = "Reorder Number invalid";
                    break;
                case -35:
                    _errorId = "ERR_BAD_RXNO";
                    _errorText = "Rx Number invalid";
                    break;
                case -53:
                    _errorId = "ERR_NO_REFILLS";
                    _errorText = "No more refills available.";
                    break;
                case -41:
                    _errorId = "ERR_ORDER_DISCONTINUED";
                    _errorText = "Order has been discontinued";
                    break;
                case -40:
                    _errorId = "ERR_ORDER_PRESENT";
                    _errorText = "Reorder already exists";
                    break;
                case -39:
                    _errorId = "ERR_PATIENT_INACTIVE";
                    _errorText = "Patient is inactive";
                    break;
                case -38:
                    _errorId = "ERR_REFILL_TOO_SOON";
                    _errorText = "Refill requested too soon";
                    break;
                case -61:
                    _errorId = "ERR_PROFILE_PATIENT";
                    _errorText = "Pharmacy does not supply this patient's medications.  Please contact family or administrator.";
                    break;
                case -57:
                    _errorId = "ERR_REORDERS_DISABLED";
                    _errorText = "Reorder are Disabled in Framework";
                    break;
                case -58:
                    _errorId = "ERR_DUP_MED_CONDITION";
                    _errorText = "Duplicate Medical Condition";
                    break;
                case -59:
                    _errorId = "ERR_ORDER_NOT_FINALIZED";
                    _errorText = "Order is not Finalized";
                    break;
                case -60:
                    _errorId = "ERR_TOTAL_QTY_WRITTEN_EXCEEDED";
                    _errorText = "Total Quantity Written has been exceeded.";
                    break;
                case -62:
                    _errorId = "ERR_C3C4_REORDER_LIMIT";
                    _errorText = "C3/C4 Reorder Limit reached";
                    break;
                case -63:
                    _errorId = "ERR_REORDERS_DISABLED_PATIENT_ALLOWED_REFILLS";
                    _errorText = "Reorders Disabled.  Patient is allowed refills.";
                    break;
                case -64:
                    _errorId = "ERR_PHYSICIAN_RX_EXPIRED";
                    _errorText = "Physician RX has expired.";
                    break;
                case -65:
                    _errorId = "ERR_PHYSICIAN_RX_PENDING_RECEIPT";
                    _errorText = "Physician RX has not yet been received.";
                    break;
                case -66:
                    _errorId = "ERR_PHYSICIAN_RX_AWAITING_REFILL_AUTH";
                    _errorText = "Awaiting Refill Authorization from Physician";
                    break;
                case -67:
                    _errorId = "ERR_PHYSICIAN_RX_ON_HOLD";
                    _errorText = "RX on hold by Physician";
                    break;		
                // Any other value lands here, including 0 and positive numbers. For -99 the id
                // becomes "UNKNOWN_ERROR_-99" and the text becomes "Unknown Error occurred (Error
                // -99)", so unmapped codes can still be told apart.
                default:
                    _errorId = "UNKNOWN_ERROR_" + errorCode.ToString();
                    _errorText = "Unknown Error occurred (Error " + errorCode.ToString() + ")";
                    break;
            }
        }

        /// <summary>
        /// Returns the identifier chosen in the constructor, such as "ERR_BAD_PATID" for -5, which
        /// is a steadier value to compare against than the description text.
        /// </summary>
        public string ErrorId
        {
            get { return _errorId; }
        }

        public string ErrorDescription
        {
            get { return _errorText; }
        }

        /// <summary>
        /// The base constructor is called without a message, so this override supplies one from
        /// both fields; for -38 it reads "[ERR_REFILL_TOO_SOON] Refill requested too soon".
        /// </summary>
        public override string Message
        {
            get 
            {
                return string.Format("[{0}] {1}", _errorId, _errorText); 
            }
        }


    }
}
