/*
 * Produces a title-cased form of a medication result's route text.
 */
namespace DortaRex.GalsaNex.Objects.Business.AdminResults.Visitors
{
    public class RouteBageVisitor: BaseVisitor
    {
        public string RouteInfo { get; set; }

        public override void Visit(MedTreatmentResult result)
        {
            RouteInfo = MakeMixedCase(result.RouteText);
        }

        /// <summary>
        /// Lowercases the text, then uppercases each letter that follows a non-letter or starts the
        /// string. Example: "ORAL/SUB-Q" becomes "oral/sub-q", and the letters after the start, "/"
        /// and "-" are raised, giving "Oral/Sub-Q".
        /// </summary>
        private string MakeMixedCase(string routeText)
        {
            routeText = routeText.ToLower();
            bool convert = true;
            for (int i = 0; i < routeText.Length; i++)
            {
                if (!char.IsLetter(routeText[i]))
                {
                    convert = true;
                    continue;
                }

                if (!convert)
                {
                    continue;
                }

                string charToUpper = new string(routeText[i], 1);
                routeText = routeText.Remove(i, 1).Insert(i, charToUpper.ToUpper());
                convert = false;
            }

            return routeText;
        }
    }
}
