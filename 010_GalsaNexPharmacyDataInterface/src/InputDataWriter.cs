/*
 * Writes an XML file of input data one facility at a time. StartFacility parses a facility's
 * patient XML into memory, and AppendPatientTreatments attaches each patient's treatment list to
 * it. The next StartFacility or Close appends the held facility to the file. The first flush
 * overwrites the file with a header whose UpdateType comes from that call. Close then writes the
 * closing tags.
 */
using System;
using System.Text;
using System.IO;
using System.Security;
using System.Xml;

namespace GalsaNex.Pharmacy.DataInterface
{
    class InputDataWriter
  {
    private string _outputFile;
    private XmlNode _currentFacilityNode = null;
    private bool _fileStarted= false;

    internal InputDataWriter(string outputFile)
    {
      _outputFile = outputFile;
    }

    public string FileName
    {
      get { return _outputFile; }
    }

    public void StartFacility(string facilId, PatientDataList PatientData, bool updateOnly)
    {
      if (_currentFacilityNode != null)
      {
        FlushFacility(updateOnly);
      }

      XmlDocument doc = new XmlDocument();
      doc.LoadXml("<Facility FacilityId='" + SecurityElement.Escape(facilId) + "'>\r\n"
          + PatientData.ToXMLString() + "\r\n</Facility>");
      _currentFacilityNode = doc.DocumentElement;

    }

    public void AppendPatientTreatments(string patientId, TreatmentDataList treatList)
    {
      if (_currentFacilityNode != null)
      {
        // The patient must exist and may receive treatments only once. XPathLiteral quotes the id
        // so the query stays valid when the id contains quotes.
        XmlNode pNode = _currentFacilityNode.SelectSingleNode("PatientList/Patient[PatientId =" + XPathLiteral(patientId) + "]");
        if (pNode == null)
        {
          throw new ArgumentException("Patient '" + patientId + "' not found.");
        }
        if (pNode.SelectSingleNode("TreatmentList") != null)
        {
          throw new ArgumentException("Patient '" + patientId + "' already has treatments defined.");
        }


        // Parsing into a throwaway element of the same document lets the TreatmentList node be
        // appended without importing it.
        XmlNode decl = _currentFacilityNode.OwnerDocument.CreateElement("Dummy"); ;
        decl.InnerXml = treatList.ToXMLString();

        pNode.AppendChild(decl.SelectSingleNode("TreatmentList"));
      }
    }

    private static string XPathLiteral(string value)
    {
      if (value == null || !value.Contains("'"))
        return "'" + value + "'";
      if (!value.Contains("\""))
        return "\"" + value + "\"";
      // An id with both quote kinds is split into concat pieces: a'b"c becomes
      // concat('a',"'",'b"c').
      return "concat('" + value.Replace("'", "',\"'\",'") + "')";
    }


    public void FlushFacility(bool updateOnly)
    {
      if (!_fileStarted)
      {
        using (StreamWriter sw = new StreamWriter(_outputFile, false))
        {
          string updateType = (updateOnly) ? "UPDATE" : "FULL";

          // Write Header Row
          sw.WriteLine("<UpdateFacilityListData>\r\n<Parameters>\r\n<UpdateType>" + updateType + "</UpdateType>\r\n</Parameters>\r\n<Data>\r\n<FacilityList>\r\n");
          sw.Flush();
          sw.Close();
          _fileStarted = true;
        }
      }
      if (_currentFacilityNode != null)
      {
        using (StreamWriter sw = new StreamWriter(_outputFile, true))
        {
          XmlTextWriter xtw = new XmlTextWriter(sw.BaseStream, Encoding.UTF8);
          xtw.Formatting = Formatting.Indented;
          _currentFacilityNode.WriteTo(xtw);
          xtw.Flush();
          sw.Flush();
          sw.Close();
        }

        _currentFacilityNode = null;
      }

    }

    public void Close(bool updateOnly)
    {
      // A run with no facilities still gets the header written before the closing tags.
      if (_currentFacilityNode != null || !_fileStarted)
      {
        FlushFacility(updateOnly);
      }

      using (StreamWriter sw = new StreamWriter(_outputFile, true))
      {
        sw.WriteLine("</FacilityList>\r\n</Data>\r\n</UpdateFacilityListData>");
        sw.Flush();
        sw.Close();
      }

    }
  }
}
