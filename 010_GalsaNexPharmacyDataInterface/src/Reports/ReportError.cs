/*
 * Wraps a caught exception so that its Message joins the messages of the whole inner-exception
 * chain, while its stack trace stays the original one.
 */
namespace GalsaNex.Pharmacy.DataInterface.Reports
{
    using System;

    public class ReportError : Exception
    {
        public ReportError(Exception ex)
        {
            _originalEx = ex;
        }
        private Exception _originalEx;
        public override string StackTrace { get { return _originalEx.StackTrace; } }
        public override string Message { get { return GetExceptionTitle(_originalEx); } }

        /// <summary>
        /// Walks InnerException links and appends each message after " -- ", so a chain A→B→C
        /// yields "A -- B -- C". Any exception during the walk is swallowed, and the text gathered
        /// so far is returned.
        /// </summary>
        public static string GetExceptionTitle(Exception ex)
        {
            string lvMessage = ex.Message;
            try
            {
                while (ex.InnerException != null)
                {
                    lvMessage += " -- " + ex.InnerException.Message;
                    ex = ex.InnerException;
                }
            }
            catch (Exception)
            {
            }

            return lvMessage;
        }
    }
}
