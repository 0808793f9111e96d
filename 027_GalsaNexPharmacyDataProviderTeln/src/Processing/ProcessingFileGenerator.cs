/*
 * Turns a comma-separated package source file into one XML file per facility, and later reads such
 * an XML file back into an UpdateBarcodesCommand. GenerateFacilityXmlFiles parses each line into a
 * PkgData and groups the records by facility id. It then writes one PatientList document per
 * facility, with one Patient element per patient id and a Data element holding "barcode|qty|rx"
 * for each record. The static name helpers build both the output file name and the matching search
 * pattern from the same sanitized facility id, so files written here can be found again by
 * facility. FillBarcodeCommand is the reverse step and relies on the three-field Data format.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using GalsaNex.Pharmacy.DataInterface.Data;

namespace GalsaNex.Pharmacy.DataProvider.Telnorel.Processing
{
    internal class ProcessingFileGenerator
    {
        public ProcessingFileGenerator()
        { }

        /// <summary>
        /// Split Bar code package source file by facility and 
        /// create a xml file for each facility from source file
        /// </summary>
        /// <param name="sourceFile"></param>
        public bool GenerateFacilityXmlFiles(System.IO.FileInfo sourceFile, string destFolder)
        {
            // Keyed by facility id. Lines with no facility id are dropped: blank lines, lines with
            // fewer than six fields, or lines whose sixth field is empty once parentheses are
            // removed.
            Dictionary<String, List<PkgData>> facilData = new Dictionary<String, List<PkgData>>();
            using (StreamReader sr = new StreamReader(sourceFile.FullName))
            {
                while (!sr.EndOfStream)
                {
                    PkgData pkgData = ReadLine(sr.ReadLine());
                    if (!String.IsNullOrEmpty(pkgData.FacilityId))
                    {
                        if (!facilData.ContainsKey(pkgData.FacilityId))
                        {
                            facilData.Add(pkgData.FacilityId, new List<PkgData>());
                        }
                        facilData[pkgData.FacilityId].Add(pkgData);
                    }
                }
            }

            foreach (String fid in facilData.Keys)
            {
                // Example: source "EMAR1.txt" and facility "A:1" give "EMAR1.txt.A_1.xml".
                String destFile = Path.Combine(destFolder, GetDestFacilityFileName(fid, sourceFile));
                // If the output file already exists, it is left untouched and this run's records
                // for that facility are discarded; only a log entry is written. The method always
                // returns true, and read or write exceptions propagate to the caller.
                if (File.Exists(destFile))
                {
                    GalsaNex.Pharmacy.DataInterface.ActivityLog.Trace(DataInterface.ActivityLog.LogLevel.Basic, "Facility output file already exists");
                }
                else
                {
                    GenerateFacilityOutputFile(facilData[fid], destFile);
                }
            }

            return true;
        }

        /// <summary>
        /// Replaces seven characters that are invalid in Windows file names with underscores, e.g.
        /// "N/W?1" becomes "N_W_1".
        /// </summary>
        public static String GetSafeFacilityId(String facilId)
        {
            return facilId.Replace(':', '_')
                .Replace('\"', '_')
                .Replace('/', '_')
                .Replace('\\', '_')
                .Replace('|', '_')
                .Replace('?', '_')
                .Replace('*', '_');
        }

        public static String GetDestFacilityFileName(String facilId, System.IO.FileInfo sourceFile)
        {
            return sourceFile.Name + "." + GetSafeFacilityId(facilId) + ".xml";
        }

        public static String GetFacilityFilefilter(String facilId)
        {
            // Matches any file named by GetDestFacilityFileName for this facility, whatever its
            // source file name; e.g. "A:1" gives "*.A_1.xml".
            return "*." + GetSafeFacilityId(facilId) + ".xml";
        }

        private void GenerateFacilityOutputFile(List<PkgData> data, String outputFile)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<PatientList />");
            XmlNode patList = doc.DocumentElement;

            foreach (PkgData pkg in data)
            {
                // Records without a patient id are skipped. Records for the same patient collect
                // under the one Patient element that GetOrCreateNode finds or creates.
                if (!String.IsNullOrEmpty(pkg.PatientId))
                {
                XmlNode pat = this.GetOrCreateNode(patList, "Patient", pkg.PatientId);
                XmlNode pkgData = DataInterface.XMLUtil.AppendChildNode(pat, "Data");
                    // FillBarcodeCommand splits this text on '|' and reads the three fields by
                    // position.
                    pkgData.InnerText = String.Format("{0}|{1}|{2}", pkg.Barcode, pkg.Qty, pkg.Rx);
                }
            }

            doc.Save(outputFile);
        }

        public void FillBarcodeCommand(DataInterface.Commands.UpdateBarcodesCommand cmd, String sourceFile)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(sourceFile);

            foreach (XmlNode pat in doc.SelectNodes("//Patient"))
            {
                String patId = DataInterface.XMLUtil.GetAttribute(pat, "Id", null);
                PatientPackageList pkgList = cmd.GetOrCreatePatientPackages(patId);

                foreach (XmlNode pkgData in pat.SelectNodes("Data"))
                {
                    // A Data element with fewer than two '|' separators makes the indexing below
                    // throw IndexOutOfRangeException.
                    String[] data = pkgData.InnerText.Split('|');
                    String barcode = data[0];
                    String qty = data[1];
                    String rx = data[2];

                    PackageData pkg = pkgList.FindOrCreatePackage(barcode);

                    decimal pillQty;
                    // The quantity is parsed with the current culture. A value that does not
                    // parse, including an empty one, falls back to the AddPill overload without a
                    // quantity.
                    if (decimal.TryParse(qty, out pillQty))
                    {
                        pkg.AddPill(rx, pillQty);
                    }
                    else
                    {
                        pkg.AddPill(rx);
                    }
                }
            }
        }

        private PkgData ReadLine(string newLine)
        {
            if (!string.IsNullOrEmpty(newLine))
            {
                // Column layout: 0 barcode, 2 quantity, 3 Rx, 4 patient id, 5 facility id; column
                // 1 and any columns after the sixth are ignored.
                string[] ary = newLine.Split(',');
                if (ary.Length >= 6)
                {
                    // Parentheses are stripped from the facility id, so "(A1)" and "A1" are
                    // grouped together.
                    return new PkgData()
                    {
                        Barcode = ary[0],
                        Qty = ary[2],
                        Rx = ary[3],
                        PatientId = ary[4],
                        FacilityId = ary[5].Replace("(", "").Replace(")", "")
                    };
                }
            }

            // All fields of this record are null, which the caller treats as having no facility
            // and skips.
            return new PkgData();
        }

        private XmlNode GetOrCreateNode(XmlNode parentNode, string nodeName, string id)
        {
            XmlNode patNode = null;
            // Linear scan of existing children; ids are compared with ordinal, case-sensitive
            // String.Equals, so "p1" and "P1" become separate Patient elements.
            foreach (XmlNode node in parentNode.SelectNodes(nodeName))
            {
                if (String.Equals(DataInterface.XMLUtil.GetAttribute(node, "Id", null), id))
                {
                    patNode = node;
                    break;
                }
            }
            if (patNode == null)
            {
                patNode = DataInterface.XMLUtil.AppendChildNode(parentNode, nodeName);
                DataInterface.XMLUtil.SetAttribute(patNode, "Id", id);
            }
            return patNode;
        }

        /// <summary>
        /// Holds the raw text fields of one source line; the quantity stays a string until
        /// FillBarcodeCommand parses it.
        /// </summary>
        private struct PkgData
        {
            public String Barcode;
            public String Qty;      //Quantity
            public String Rx;
            public String PatientId;
            public String FacilityId;
        }
    }
}
