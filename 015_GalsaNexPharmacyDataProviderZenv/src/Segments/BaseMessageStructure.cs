/*
 * Splits one raw segment line into its fields so that a subclass can read them by label. The
 * constructor takes the three-letter segment id as element 0. For an MSH line it inserts the
 * separator as element 1, then splits the rest of the line on the field separator. Subclasses
 * append labels to Names, and GetElementByName maps each label's position to the element one place
 * further on.
 */
using System;
using System.Collections.Generic;

namespace GalsaNex.Pharmacy.DataProvider.ZenvoriaRxGensys.Segments
{
    public class BaseMessageStructure
    {
        private readonly List<string> _elements;
        private readonly char _fieldSeparator;
        private readonly char[] _encodingCharacters;

        /// <summary>
        /// Labels supplied by subclasses. The label at position i names element i + 1, because
        /// element 0 is the segment id.
        /// </summary>
        public List<string> Names;

        public List<string> Elements
        {
            get { return _elements; }
        }

        public BaseMessageStructure()
        {
        }

        public BaseMessageStructure(char fieldSeparator, char[] encodingCharacters, String rawSegment)
        {
            if (rawSegment == null)
            {
                throw new ArgumentNullException("rawSegment");
            }

            _fieldSeparator = fieldSeparator;
            _encodingCharacters = encodingCharacters;
            Names = new List<string>();
            _elements = new List<string>();

            if (!String.IsNullOrEmpty(rawSegment))
            {
                // MSH segment is weird, the field separator itself is MSH-1 and has to be added manually
                _elements = new List<string> {rawSegment.Substring(0, 3)};
                if (rawSegment.Substring(0, 3) == "MSH")
                {
                    _elements.Add("" + fieldSeparator);
                }

                if (rawSegment.Length > 3)
                {
                    // Substring(4) skips the id and the separator after it, so "AL1|1|DA" yields
                    // "AL1", "1", "DA".
                    _elements.AddRange(rawSegment.Substring(4).Split(new[] { fieldSeparator }));
                }
            }
        }

        public string GetElementByName(string name, string defaultValue = "")
        {
            var nameIndex = Names.IndexOf(name);
            if (nameIndex == -1)
            {
                throw new ArgumentException("name parameter must be found in the Names collection");
            }
            // An unknown label throws, but a known label whose field is absent from the line
            // returns defaultValue.
            return SafeElementReader(nameIndex + 1, defaultValue);
        }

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
