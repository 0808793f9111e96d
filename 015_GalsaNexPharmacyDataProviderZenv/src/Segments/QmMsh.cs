/*
 * Parses the MSH line without the base class and reads the field separator from the fourth
 * character of the line itself. Elements are laid out so that index n is MSH-n: "MSH|^~\&|SND|FAC"
 * gives MSH, |, ^~\&, SND, FAC, so SendingApplication (index 3) is SND. Every getter reads through
 * SafeElementReader, so fields missing at the end of the line read as empty strings.
 */
using System;
using System.Collections.Generic;

namespace GalsaNex.Pharmacy.DataProvider.ZenvoriaRxGensys.Segments
{
	// MSH: Message Header
    public class QmMsh
	{
		// Fields
		private readonly List<string> _elements;

		// Constructors
		public QmMsh(string rawSegment)
		{
		    // A null line fails at this StartsWith call.
		    if (!rawSegment.StartsWith("MSH"))
		    {
		        throw new Exception("Not a valid MSH segment: " + rawSegment);
		    }

			// MSH headers are weird and MSH-1 is the field separator character itself.
			var fs = rawSegment.Substring(3, 1)[0];

			_elements = new List<string>{ "MSH", fs.ToString() };
			_elements.AddRange(rawSegment.Substring(4).Split(fs));
		}

		// Properties
		public List<string> ElementsCollection
		{
			get { return _elements; }
		}

		public string FieldSeparator
		{
			get { return SafeElementReader(1); }
		}

		public string EncodingCharacters
		{
			get { return SafeElementReader(2); }
		}

		public string SendingApplication
		{
			get { return SafeElementReader(3); }
		}

		public string SendingFacility
		{
			get { return SafeElementReader(4); }
		}

		public string ReceivingApplication
		{
			get { return SafeElementReader(5); }
		}

		public string ReceivingFacility
		{
			get { return SafeElementReader(6); }
		}

		public DateTime MessageDateTime
		{
		    // Needs exactly fourteen digits. A shorter stamp, a time-zone suffix or an absent
		    // MSH-7 (read as empty) makes ParseExact throw. The null provider means the current
		    // culture.
		    get { return DateTime.ParseExact(SafeElementReader(7), "yyyyMMddHHmmss", null); }
		}

		public string PharmacyAssignedPassword
		{
			get { return SafeElementReader(8); }
		}

		public string MessageType
		{
			get
			{
				// Splits MSH-9 on the first encoding character, the component separator: "RDE^O11"
				// gives MessageType RDE and EventCode O11. An empty MSH-2 makes the indexer throw.
				var type = SafeElementReader(9).Split(EncodingCharacters[0]);

				if (type.Length < 1)
				{
					return string.Empty;
				}

				return type[0];
			}
		}

		public string EventCode
		{
			get
			{
				var type = SafeElementReader(9).Split(EncodingCharacters[0]);

				// If MSH-9 has no component separator, the split has one part, so EventCode is
				// empty.
				if (type.Length < 2)
				{
					return string.Empty;
				}

				return type[1];
			}
		}

		public string FullMessageType
		{
			// Rejoins the two parts. With ^ as the component separator and no event code, "RDE"
			// becomes "RDE^".
			get { return MessageType + EncodingCharacters[0] + EventCode; }
		}

		public string MessageControlId
		{
			get { return SafeElementReader(10); }
		}

		public string ProcessingId
		{
			get { return SafeElementReader(11); }
		}

		public string Version
		{
			get { return SafeElementReader(12); }
		}

		public string SequenceNumber
		{
			get { return SafeElementReader(13); }
		}

		public string ContinuationPointer
		{
			get { return SafeElementReader(14); }
		}

		public string AcceptAcknowledgmentType
		{
			get { return SafeElementReader(15); }
		}

		public string ApplicationAcknowledgmentType
		{
			get { return SafeElementReader(16); }
		}

		public string CountryCode
		{
			get { return SafeElementReader(17); }
		}

		public string CharacterSet
		{
			get { return SafeElementReader(18); }
		}

		public string PrincipalLanguageOfMessage
		{
			get { return SafeElementReader(19); }
		}

		public string AlternateCharacterSetHandlingScheme
		{
			get { return SafeElementReader(20); }
		}

		// Methods
		private string SafeElementReader(int index, string defaultResultValue = "")
		{
			if (_elements.Count > index && index > -1)
			{
				return _elements[index];
			}
			return defaultResultValue;
		}
	}
}
