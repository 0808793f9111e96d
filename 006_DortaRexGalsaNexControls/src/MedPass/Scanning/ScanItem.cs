/*
 * Holds one barcode as scanned and after the scanner's pattern is applied. Only the three-argument
 * constructor sets Dosage; with the other constructor it stays null.
 */
namespace DortaRex.GalsaNex.Controls.MedPass.Scanning
{
    class ScanItem
    {
        public string RawBarCode { get; private set; }
        public string BarCode { get; private set; }
        public decimal? Dosage { get; private set; }

        public ScanItem(string rawBarCode,string barCode, decimal dosage)
        {
            RawBarCode = rawBarCode;
            BarCode = barCode;
            Dosage = dosage;
        }
        public ScanItem(string rawBarCode, string barCode)
        {
            RawBarCode = rawBarCode;
            BarCode = barCode;
        }
    }
}
