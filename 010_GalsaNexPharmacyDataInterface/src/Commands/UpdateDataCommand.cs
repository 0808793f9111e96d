/*
 * Wraps an update request XML document, exposing its Parameters values as typed properties and
 * choosing the concrete command class from the root element name. LoadCommandData parses the text
 * and dispatches on that name. Each property getter reads a Parameters/... entry through the base
 * class and falls back to a default when it is missing, and each setter writes it back, so one
 * document carries both the request and its options. CreateResults builds the matching
 * UpdateDataResult.
 */
namespace GalsaNex.Pharmacy.DataInterface.Commands
{
    using GalsaNex.Pharmacy.DataInterface.Util;
    using System;
    using System.Xml;

    public class UpdateDataCommand : Command
    {
        public UpdateDataCommand(string xmlStream) : base(xmlStream)
        {
        }

        public UpdateDataCommand(XmlNode node) : base(node)
        {
        }

        /// <summary>
        /// Builds a minimal command document with an empty Parameters block and one data element
        /// carrying the facility; only facilityId is escaped, so an id of A&amp;B is written as
        /// A&amp;amp;B and the attribute stays well formed.
        /// </summary>
        protected UpdateDataCommand(string cmdName, string dataNodeName, string facilityId)
            : this(string.Format("<{0}><Parameters/><Data><{1} FacilityId='{2}' /></Data></{0}>", cmdName, dataNodeName, System.Security.SecurityElement.Escape(facilityId)))
        {
        }

        public UpdateDataResult CreateResults()
        {
            // The result wraps the node produced by the base class, so validation errors added
            // later land in that node.
            return new UpdateDataResult(this.CreateResultsMessageNode());
        }

        /// <summary>
        /// Creates the specific command class based on the command name
        /// </summary>
        public static UpdateDataCommand LoadCommandData(string xmlStream)
        {
            XmlDocument doc = new XmlDocument();
            // LoadXml throws on malformed text, so callers get an XmlException rather than a null
            // command.
            doc.LoadXml(xmlStream);

            XmlNode dataNode = doc.DocumentElement;

            // Matching uses the upper-cased root name, so UpdatePatientData and UPDATEPATIENTDATA
            // pick the same class; any unrecognised root becomes an UpdateFacilityCommand.
            switch (dataNode.Name.ToUpper())
            {
                case "UPDATEFACILITYDATA":
                    return new UpdateFacilityCommand(dataNode);

                case "UPDATEFACILITYLISTDATA":
                    return new UpdateFacilityListCommand(dataNode);

                case "UPDATEPATIENTDATA":
                    return new UpdatePatientCommand(dataNode);

                case "UPDATEBARCODESDATA":
                    return new UpdateBarcodesCommand(dataNode);

                // A bare Facility element is wrapped in an UpdateFacilityData envelope and parsed
                // again; the recursion stops after one level because the new root matches the
                // first case. SaveMode is then forced to All so the facility data is saved whether
                // or not it validates.
                case "FACILITY":                    // I detect incomplete facility nodes in the pharmacy data array and automatically send them as a facility update request
                    UpdateDataCommand cmd =
                        LoadCommandData(string.Format("<UpdateFacilityData><Parameters/><Data>{0}</Data></UpdateFacilityData>", dataNode.OuterXml));

                    cmd.SaveMode = SaveModeEnum.All;
                    return cmd;

                case "ALC":
                    return new AddAlcCommand(dataNode);

                default:
                    return new UpdateFacilityCommand(dataNode);
            }
        }

        public UpdateModeEnum UpdateMode
        {
            get
            {
                // A missing or unrecognised UpdateType is treated as a full update.
                switch (GetPropertyString("Parameters/UpdateType", "").ToUpper())
                {
                    case "FULL":
                        return UpdateModeEnum.Full;

                    case "UPDATE":
                        return UpdateModeEnum.Update;

                    default:
                        return UpdateModeEnum.Full;
                }
            }
            // Writes the enum name, e.g. Update, which the getter reads back after upper-casing.
            set { SetProperty("Parameters/UpdateType", value.ToString()); }
        }

        public bool IsFullProfile
        {
            // Only an exact upper-case Y counts as true here; a lower-case y reads as false,
            // unlike ProcessAdminTimeKeywords.
            get { return GetPropertyString("Parameters/IsFullProfile", "N") == "Y"; }
            set { SetProperty("Parameters/IsFullProfile", value ? "Y" : "N"); }
        }

        public ValidateModeEnum ValidateMode
        {
            get
            {
                switch (GetPropertyString("Parameters/Validate", "").ToUpper())
                {
                    case "ALL":
                        return ValidateModeEnum.All;

                    case "NONE":
                        return ValidateModeEnum.None;

                    case "NEW":
                        return ValidateModeEnum.New;

                    // When Validate is missing or unknown, only new data is validated.
                    default:
                        return ValidateModeEnum.New;
                }
            }
            set { SetProperty("Parameters/Validate", value.ToString()); }
        }

        public SaveModeEnum SaveMode
        {
            get
            {
                switch (GetPropertyString("Parameters/SaveData", "").ToUpper())
                {
                    case "ALL":
                        return SaveModeEnum.All;

                    case "NONE":
                        return SaveModeEnum.None;

                    case "VALID":
                        return SaveModeEnum.Valid;

                    // A missing or unknown SaveData means nothing is saved, so a command saves
                    // only when this is set, as LoadCommandData does for bare facility nodes.
                    default:
                        return SaveModeEnum.None;
                }
            }
            set { SetProperty("Parameters/SaveData", value.ToString()); }
        }

        public bool ProcessAdminTimeKeywords
        {
            get
            {
                // The value is upper-cased before comparing, so Y and y both enable keyword
                // processing; anything else, including a missing value, is false.
                return GetPropertyString("Parameters/ProcessAdminTimeKeywords", "").ToUpper() == "Y";                
            }
            set { SetProperty("Parameters/ProcessAdminTimeKeywords", value ? "Y" : "N"); }
        }

        public virtual string ThreadLockKey
        {
            // Every instance of this class returns the same key, a single asterisk.
            get { return ("*"); }
        }

        /// <summary>
        /// Message data that fired the update event
        /// </summary>
        public string SourceEventMessage
        {
            get { return GetPropertyString("Parameters/SourceEventMessage", null); }
            set { SetProperty("Parameters/SourceEventMessage", value); }
        }

        public string UpdateAllRxFilter
        {
            get { return GetPropertyString("Parameters/UpdateAllRxFilter", null); }
            set { SetProperty("Parameters/UpdateAllRxFilter", value); }
        }

        public string Tag
        {
            get { return GetPropertyString("Parameters/Tag", null); }
            set { SetProperty("Parameters/Tag", value); }
        }
    }
}
