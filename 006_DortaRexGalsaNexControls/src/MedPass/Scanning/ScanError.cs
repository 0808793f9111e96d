/*
 * Records one failed barcode. ToString joins the value, an optional order title in parentheses,
 * and the message, for example "123 (Title):  text".
 */
namespace DortaRex.GalsaNex.Controls.MedPass.Scanning
{
    class ScanError
    {
        public string ScanValue;
        public string ErrorText;
        public string OrderTitle;
        public override string ToString()
        {
            if (string.IsNullOrWhiteSpace(OrderTitle))
            {
                return ScanValue + ":  " + ErrorText;
            }
            else
            {
                return ScanValue + " (" + OrderTitle + "):  " + ErrorText;
            }
        }
    }
}
