/*
 * Builds a readable message for a failed data push or pull and keeps the original as the inner
 * exception. SQL CE exceptions yield the error texts found along the whole inner-exception chain,
 * and security exceptions yield their inner message. Anything else, or any failure while reading,
 * yields the exception's own message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlServerCe;
using System.Reflection;
using System.Collections;
using System.ServiceModel.Security;

namespace DortaRex.GalsaNex.Core.Offline {
	/// <summary>
	/// This exception is thrown when there are issues pushing/pulling the Data
	/// </summary>
	public class DataSyncException : Exception {
		/// <summary>
		/// Creates a user-friendly exception object from another exception
		/// </summary>
		/// <param name="baseException"></param>
		internal DataSyncException(Exception baseException)
			: base(GetUserFriendlyMessage(baseException), baseException) {

		}

		internal static string GetUserFriendlyMessage(Exception ex) {
			try {
				if (ex is SqlCeException) {
					List<string> sqlErrors = GetSQLErrors(ex);
					if (sqlErrors.Count > 0) {
						// Errors were gathered outermost first, so reversing puts the innermost
						// first: outer then inner becomes "inner\r\n -- outer".
						sqlErrors.Reverse();
						return string.Join("\r\n -- ", sqlErrors.ToArray());
					}
					else {
						if (!string.IsNullOrEmpty(ex.Message)) {
							return ex.Message;
						}
						else {
							return "An Unknown Error Occurred, and no details are available";
						}
					}
				}
				else if (ex is MessageSecurityException) {
					if (ex.InnerException != null && !string.IsNullOrEmpty(ex.InnerException.Message)) {
						return ex.InnerException.Message;
					}
				}

			}
			catch { /* ignore exceptions from trying to parse the real exception */}
			// Also the fallback after any failure above.
			return ex.Message;
		}

		private static List<string> GetSQLErrors(Exception ex) {
			Exception currentException = ex;
			List<string> errors = new List<string>();

			while (currentException != null) {
				Type t = currentException.GetType();
				try {
					PropertyInfo prop = t.GetProperty("Errors");
					if (prop != null) {
						// Any type with an Errors property is read, not only SQL CE ones.
						foreach (object oSqlError in (IEnumerable)prop.GetValue(currentException, null)) {
							if (oSqlError is SqlCeError) {
								SqlCeError sqlError = (SqlCeError)oSqlError;
								if (!string.IsNullOrWhiteSpace(sqlError.Message)) {
									errors.Add(sqlError.Message);
								}
								else {
									// Blank messages fall back to the native error code.
									errors.Add("Native Error: " + sqlError.NativeError.ToString());
								}
							}
							else {
								errors.Add(oSqlError.ToString());
							}
						}
					}

				}
				catch { /* ignore - not an important error*/ }
				finally {
					// Runs in finally so the walk still advances when reading Errors throws.
					currentException = currentException.InnerException;
				}
			}
			return errors;
		}
	}
}
