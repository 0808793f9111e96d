/*
 * Carries a rendered report's bytes together with its report name, title and facility name, and
 * can save the bytes to disk.
 */
namespace GalsaNex.Pharmacy.DataInterface.Reports
{
    using System.IO;

    public class ReportRenderData
    {
        public ReportRenderData(string file, string title, string alcName, byte[] data)
        {
            RawData = data;
            ReportFile = file;
            Title = title;
            FacilityName = alcName;
        }

        public byte[] RawData { get; protected set; }

        public string Title { get; protected set; }

        public string ReportFile { get; set; }

        public string FacilityName { get; set; }

        /// <summary>
        /// FileMode.Create overwrites an existing file of that name. The whole byte array is
        /// written in one call.
        /// </summary>
        public void WriteToFile(string fileName)
        {
            using (var vFile = new FileStream(fileName, FileMode.Create))
            {
                vFile.Write(RawData, 0, RawData.Length);
                vFile.Close();
            }
        }
    }
}
