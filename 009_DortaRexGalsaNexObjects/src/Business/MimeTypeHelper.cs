/*
 * Converts among file extensions, MIME strings and the MimeType enum, and groups types for
 * printing and display decisions. Lookups lower-case their input, so matching ignores case.
 * Unrecognized input maps to Unknown, and Unknown maps back to an empty extension or "unknown".
 * Some round trips change spelling: ".jpeg" becomes ImageJpeg and then ".jpg", ".tif" comes back
 * as ".tiff", and "image/jpeg" comes back as "image/jpg".
 */
using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.Business
{
    public static class MimeTypeHelper
    {
        public static MimeType GetDocumentTypeByExtention(string fileExtension)
        {
            // Expects the leading dot, so "jpg" yields Unknown. ToLower is called directly, so a
            // null extension throws.
            switch (fileExtension.ToLower())
            {
                case ".jpg":
                case ".jpeg":
                    return MimeType.ImageJpeg;

                case ".gif":
                    return MimeType.ImageGif;

                case ".png":
                    return MimeType.ImagePng;

                case ".tif":
                case ".tiff":
                    return MimeType.ImageTiff;

                case ".txt":
                    return MimeType.TextPlain;

                case ".pdf":
                    return MimeType.ApplicationPdf;

                default:
                    return MimeType.Unknown;
            }
        }
        /// <summary>
        /// Extension method. It returns the dotted form, or an empty string for Unknown or any
        /// other unlisted value.
        /// </summary>
        public static string GetFileExtention(this MimeType type)
        {
            switch (type)
            {
                case MimeType.ImageGif:
                    return ".gif";

                case MimeType.ImageJpeg:
                    return ".jpg";

                case MimeType.ImagePng:
                    return ".png";

                case MimeType.ImageTiff:
                    return ".tiff";

                case MimeType.TextPlain:
                    return ".txt";

                case MimeType.ApplicationPdf:
                    return ".pdf";

                default:
                    return "";
            }
        }

        public static MimeType GetDocumentTypeByMimeString(string mimeRepresentation)
        {
            // The null-conditional call lets a null string fall through to Unknown.
            switch (mimeRepresentation?.ToLower())
            {
                case "image/jpg":
                case "image/jpeg":
                    return MimeType.ImageJpeg;

                case "image/gif":
                    return MimeType.ImageGif;

                case "image/png":
                    return MimeType.ImagePng;

                case "image/tiff":
                    return MimeType.ImageTiff;

                case "text/plain":
                    return MimeType.TextPlain;

                case "application/pdf":
                    return MimeType.ApplicationPdf;

                default:
                    return MimeType.Unknown;
            }
        }

        public static bool IsImageType(this MimeType type)
        {
            // Exactly four kinds count as images: JPEG, PNG, GIF and TIFF.
            return type == MimeType.ImageJpeg || type == MimeType.ImagePng || type == MimeType.ImageGif || type == MimeType.ImageTiff;
        }
        public static bool IsPlainTextType(this MimeType type)
        {
            return type == MimeType.TextPlain;
        }
        public static bool IsExternalDocumentType(this MimeType type)
        {
            // Only PDF counts as an external document.
            return type == MimeType.ApplicationPdf;
        }
        public static bool IsUnprintable(this MimeType type)
        {
            // Only Unknown is unprintable, so every mapped type is treated as printable.
            return type == MimeType.Unknown;
        }

        public static string ToMimeString(this MimeType type)
        {
            switch (type)
            {
                case MimeType.ImageGif:
                    return "image/gif";

                case MimeType.ImageJpeg:
                    // JPEG is written as "image/jpg". GetDocumentTypeByMimeString accepts both
                    // spellings, so it still maps back to ImageJpeg.
                    return "image/jpg";

                case MimeType.ImagePng:
                    return "image/png";

                case MimeType.ImageTiff:
                    return "image/tiff";

                case MimeType.TextPlain:
                    return "text/plain";

                case MimeType.ApplicationPdf:
                    return "application/pdf";

                default:
                    return "unknown";
            }
        }
    }
}
