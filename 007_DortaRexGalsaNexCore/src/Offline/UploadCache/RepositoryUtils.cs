/*
 * Converts cached items to and from XML text with XmlSerializer. A failed read is retried once,
 * after hexadecimal character references are stripped from the text.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace DortaRex.GalsaNex.Core.Offline.UploadCache {
    public static class RepositoryUtils {

        /// <summary>
        /// The serializer is built for the requested TItem, so the XML root has to match that type.
        /// If the read fails again after cleaning, the exception propagates to the caller.
        /// </summary>
        public static TItem Deserialize<TItem>(String rawXml)
            where TItem : ICachedItem
        {
            XmlSerializer serializer = new XmlSerializer(typeof(TItem));
            try
            {
                return (TItem)serializer.Deserialize(new StringReader(rawXml));
            }
            catch (InvalidOperationException)  // Gets invalid character exception
            {
                string cleanText = EliminateInvalidCharacters(rawXml);
                return (TItem)serializer.Deserialize(new StringReader(cleanText));
            }
        }

        /// <summary>
        /// Removes each short hexadecimal character reference in turn. After a removal, the search
        /// resumes at the same index, because the following text has shifted into that position.
        /// </summary>
        private static string EliminateInvalidCharacters(string rawXml)
        {
            string cleanText = rawXml;
            int startPos = 0;
            while ((startPos = cleanText.IndexOf("&#x", startPos)) > 0)
            {
                int endPos = cleanText.IndexOf(";", startPos);
                // Only a ';' within 7 characters of "&#x" counts as a reference end. "&#x1F;" is
                // removed, while a longer or unterminated match stops the whole scan and keeps the
                // rest of the text unchanged.
                if (endPos > startPos && endPos - startPos < 8)
                {
                    cleanText = cleanText.Substring(0, startPos) + cleanText.Substring(endPos + 1);
                }
                else
                {
                    break;
                }
            }
            return cleanText;
        }

        /// <summary>
        /// Uses the runtime type of obj rather than TItem. An item passed as ICachedItem is
        /// therefore written as its concrete class, and can be read back with that class.
        /// </summary>
        public static String Serialize<TItem>(TItem obj)
        {
            XmlSerializer writer = new XmlSerializer(obj.GetType());
            StringBuilder points = new StringBuilder();
            StringWriter targetWriter = new StringWriter(points);

            writer.Serialize(targetWriter, obj);
            return points.ToString();
        }

    }

}
