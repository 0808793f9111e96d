/*
 * Holds the result document of an update command and records validation problems in it as
 * ValidationErrorList/ValidationError elements, each tagged with level, patient and treatment.
 * GetValidationErrors reads those same elements back, filtered by level.
 */
namespace GalsaNex.Pharmacy.DataInterface.Commands
{
    using System.Collections.Generic;
    using System.Xml;

    public class UpdateDataResult : CommandResult
    {
        public UpdateDataResult(XmlNode node) : base(node)
        {
        }

        internal void AddValidationError(ValidationIssueLevel level, string patientId, string treatmentId, string validationError)
        {
            XmlNode validations = XMLUtil.GetChildNode(_resultsNode, "ValidationErrorList", true);
            XmlNode valError    = XMLUtil.AppendChildNode(validations, "ValidationError");

            // The level is stored as its enum name, so ValidationIssueLevel.Warning becomes
            // Level="Warning"; the message goes in the element text.
            XMLUtil.SetAttribute(valError, "Level", level.ToString());
            XMLUtil.SetAttribute(valError, "PatientId", patientId);
            XMLUtil.SetAttribute(valError, "TreatmentId", treatmentId);

            valError.InnerText = validationError;
        }

        /// <summary>
        /// Call only after the results structure has been serialized, since it direclty parses the validation message block
        /// </summary>
        /// <param name="severity"></param>
        /// <returns></returns>
        public string[] GetValidationErrors(string severity)
        {
            List<string> errorList = new List<string>();

            // A null or empty severity, or no results node, gives an empty array rather than null.
            if (! string.IsNullOrEmpty(severity) && _resultsNode != null)
            {
                XmlNodeList nodeList = _resultsNode.SelectNodes("ValidationErrorList/ValidationError");

                foreach (XmlNode valNode in nodeList)
                {
                    XmlAttribute levelAttr = valNode.Attributes != null ? valNode.Attributes["Level"] : null;

                    // The match is exact and case-sensitive, so pass the enum name as written,
                    // e.g. "Error", not "ERROR"; matches are returned in document order.
                    if (levelAttr != null && levelAttr.Value == severity)
                        errorList.Add(valNode.InnerText);
                }
            }

            return errorList.ToArray();
        }

        public DataConnection SourceDataConnection { get; set; }
    }
}
