/*
 * Static helpers for the pharmacy import providers. They turn free-text administration times,
 * frequency codes and day-of-week tokens into ScheduleData, pull drug strength and form out of
 * drug names, apply bracketed admin flags and category config to TreatmentData, and write message
 * and import logs. CalculateAdminTime calls itself to normalize shorthand and ranges, and it
 * returns a range's end through a ref parameter. The class shares two pieces of state: the _msgId
 * counter, which NextMessageId increments atomically, and _logThreadLock, which makes LogMessage
 * write to its per-day files one call at a time. The import log methods fill an ImportLog and
 * start an asynchronous save, and two of them swallow exceptions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GalsaNex.Pharmacy.DataInterface.Data;
using System.Text.RegularExpressions;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Net.NetworkInformation;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace GalsaNex.Pharmacy.DataInterface {
	/// <summary>
	/// Every member is static, so callers use these helpers without an instance; the only state is
	/// the two static fields declared further down.
	/// </summary>
	public class ProviderUtils {

		#region Command-line launcher methods
		
		/// <summary>
		/// Each read atomically increments _msgId and returns the new value, so concurrent threads
		/// never get the same id; the first read returns the seed plus one.
		/// </summary>
		public static long NextMessageId {
			get { return Interlocked.Increment(ref _msgId); }
		}

		// converts an AdminTime string such as 11:00 PM to a valid time object
		public static DateTime? CalculateAdminTime(string adminTimeStringRaw, ref string formattingError, ref DateTime? endTime) {
			// Recursive calls report errors into this local, which is then dropped, so only the
			// outermost call sets formattingError, and it quotes the caller's raw text.
			string innerError = null;
			try {
				if (!String.IsNullOrEmpty(adminTimeStringRaw)) {
					DateTime validTime;
					// The direct parse is accepted only when its date part is today, meaning the
					// text held just a time, and it has no dash; text that parses as a full date,
					// or that looks like a range, goes on to the later branches.
					if (DateTime.TryParse(adminTimeStringRaw, out validTime) && validTime.Date == DateTime.Today && adminTimeStringRaw.IndexOf('-') < 0)
						return validTime;

					// Upper-casing and trimming here make every later suffix test and keyword
					// match case-insensitive.
					string adminTimeString = adminTimeStringRaw.ToUpper().Trim();

					if (adminTimeString.EndsWith("AM") || adminTimeString.EndsWith("PM")) {
						//try "1:00AM"
						string tryFormatted = "";
						// The lengths include the two-letter suffix: "1AM" (3) becomes "1:00 AM",
						// "11PM" (4) becomes "11:00 PM", "130PM" (5) becomes "1:30 PM" and
						// "1130AM" (6) becomes "11:30 AM". Any other length leaves an empty string
						// that fails to parse, so control falls through.
						switch (adminTimeString.Length) {
							case 3 : 
								tryFormatted = adminTimeString.Substring(0, 1) + ":00 " + adminTimeString.Substring(adminTimeString.Length - 2, 2);
								break;
							case 4 :
								tryFormatted = adminTimeString.Substring(0, 2) + ":00 " + adminTimeString.Substring(adminTimeString.Length - 2, 2);
								break;
							case 5 :
								tryFormatted = adminTimeString.Substring(0, 1) + ":" + adminTimeString.Substring(1, 2) + " " + adminTimeString.Substring(adminTimeString.Length - 2, 2);
								break;
							case 6 :
								tryFormatted = adminTimeString.Substring(0, 2) + ":" + adminTimeString.Substring(2, 2) + " " + adminTimeString.Substring(adminTimeString.Length - 2, 2);
								break;
						}
						if (DateTime.TryParse(tryFormatted, out validTime)) {
							return validTime;
						}
					}
						
					//simple A or P at the end? add an M
					if (adminTimeString.EndsWith("A") || adminTimeString.EndsWith("P")) {
						// Appending "M" reuses the AM/PM branch above, so "8A" is retried as "8AM"
						// and becomes 8:00 AM. If that fails too, the remaining checks still run.
						DateTime? tryMinimal = CalculateAdminTime(adminTimeString + "M",  ref innerError, ref endTime); //see if we can get a match with the M on the end
						if (tryMinimal != null) {
							return tryMinimal;
						}
					}

					//4 digit military time (i.e. 1900)
					int militaryTime;
					// A four-digit value from 0 to 2400 is reformatted as "HH:MM", so "1900"
					// becomes 19:00. Values like "0960" or "2400" pass the range check, but their
					// reformatted text does not parse; "2400" is then matched by the keyword
					// switch below.
					if (adminTimeString.Length == 4 &&
						Int32.TryParse(adminTimeString, out militaryTime) &&
						(militaryTime <= 2400 && militaryTime >= 0)) {
						if (DateTime.TryParse(adminTimeString.Substring(0, 2) + ":" + adminTimeString.Substring(2, 2), out validTime)) {
							return validTime;
						}
					}

					//time range i.e. 8A-10A
					if (Regex.IsMatch(adminTimeString, "^[0-9]+[AP][M]*-[0-9]+[AP][M]*")) {
						string[] pieces = adminTimeString.Split('-');
						DateTime? dummy = null;

						//other code will handle the DOW suffix
						DateTime? startTime = CalculateAdminTime(pieces[0] + (pieces[0].EndsWith("M") ? "" : "M"),  ref innerError, ref dummy); 
						DateTime? endT = CalculateAdminTime(pieces[1] + (pieces[1].EndsWith("M") ? "" : "M"),  ref innerError, ref dummy);

						if (endT != null) {
							// An end that parses to exactly midnight is pushed to 23:59 of that
							// day. For example, "8P-12A" ends at 23:59, so the range is not read
							// as ending before it starts.
							if (endT.Value.TimeOfDay.TotalHours == 0) { //if end time is midnight...
								endTime = endT.Value.AddHours(23).AddMinutes(59);
							} else if (endT.Value.Hour < 12 && startTime.Value.Hour == 23) { //let midnight slip through... ex: 11p - 1a
								startTime = endT.Value.Date;
							} else { //point it to actual
								endTime = endT;
							}
						}
						// If the start half fails to parse, this branch returns nothing and the
						// generic dash branch below gets a chance.
						if (startTime != null) {
							return startTime;
						}
					}

					//any "normal" time hopefully... must be has already tried all the remaining ranges 
					if (adminTimeString.Contains("-")) {
						string[] startEnd = adminTimeString.Split('-');
						if (startEnd.Length == 2) {
							DateTime? dummy = null;
							DateTime? startTimeIgnore = CalculateAdminTime(startEnd[0],  ref innerError, ref dummy);
							DateTime? endTimeNormal = CalculateAdminTime(startEnd[1],  ref innerError, ref dummy);

							if (endTimeNormal != null) {
								if (endTimeNormal.Value.TimeOfDay.TotalHours == 0) { //end time midnight
									endTime = endTimeNormal.Value.AddHours(23).AddMinutes(59);
								} else {
									endTime = endTimeNormal;
								}
							}
							if (startTimeIgnore != null) {
								return startTimeIgnore;
							}
						}
					}

						
					// Removing spaces lets "12 NOON" and "12:00 NOON" reach the same keyword
					// cases.
					if (adminTimeString.IndexOf(' ') >= 0) {
						adminTimeString = adminTimeString.Replace(" ", "");
					}
					// Named times return a fixed placeholder date with the matching hour. The
					// shift codes also set endTime one minute before the next shift begins: "7-3"
					// runs 07:00 to 14:59, "3-11" runs 15:00 to 22:59 and "11-7" runs 00:00 to
					// 06:59.
					switch (adminTimeString) {
						case "NOON": return new DateTime(1900, 1, 1, 12, 0, 0);
						case "MIDNIGHT": return new DateTime(1900, 1, 1, 0, 0, 0);
						case "12N": return new DateTime(1900, 1, 1, 12, 0, 0);
						case "12:00NOON": return new DateTime(1900, 1, 1, 12, 0, 0);
						case "12NOON": return new DateTime(1900, 1, 1, 12, 0, 0);
						case "12MN": return new DateTime(1900, 1, 1, 0, 0, 0);
						case "2400" : return new DateTime(1900, 1, 1, 0, 0, 0);
						case "24:00" : return new DateTime(1900, 1, 1, 0, 0, 0);
						case "7-3": endTime = new DateTime(1900, 1, 1, 14, 59, 0); return new DateTime(1900, 1, 1, 7, 0, 0);
						case "3-11": endTime = new DateTime(1900, 1, 1, 22, 59, 0); return new DateTime(1900, 1, 1, 15, 0, 0);
						case "11-7": endTime = new DateTime(1900, 1, 1, 6, 59, 0); return new DateTime(1900, 1, 1, 0, 0, 0);
					}
					// Reached only after every format above has failed.
					formattingError = "AdminTime '" + adminTimeStringRaw + "' Not Recognized.";
					return null;
				}
			} catch {
				formattingError = "AdminTime '" + adminTimeStringRaw + "' Not Recognized.";
				return null;
			}
			// Null or empty input lands here and returns null without setting formattingError.
			return null;
		}

		//extract drug strength from the name, for easy lookup later
		public static string CalculateDrugStrength(string drugName, string units) {
			string form, strength;
			CalculateDrugStrengthAndForm(drugName, units, true, out form, out strength);
			return strength;
		}

		//extract drug form from the name
		public static void CalculateDrugStrengthAndForm(string drugName, string units, out string form, out string strength) {
			// Same scan as the overload below with allowSpace false, so a unit standing as its own
			// word does not take the previous word through the explicit-units rule.
			CalculateDrugStrengthAndForm(drugName, units, false, out form, out strength);
		}

		//extract drug form from the name
		public static void CalculateDrugStrengthAndForm(string drugName, string units, bool allowSpace, out string form, out string strength) {
			// The name is split on single spaces and each word is checked against the form list
			// and then against the strength rules. Matched words are blanked, and a later match
			// overwrites an earlier one, so the last match wins.
			var wordLoc = 0;
			string[] nameWords = drugName.Split(' ');
			form = null;
			strength = null;

			for (int i = 0; i < nameWords.Length; i++) {
				string word = nameWords[i].ToUpper();
				// The upper-cased word must equal a list entry exactly, so "TAB" matches but
				// "TAB," does not. A lone "%" also counts as a form, and form keeps the word's
				// original casing.
				if (Array.IndexOf(new[] { "CAP", "CHW", "TAB", "NEB", "OIN", "SUP", "TABLETS", "TABLET", "TABS", 
					"GELCAP", "INH", "PAK", "SYRG", "SOLN", "INJ", "DIS", "POWD", "SUSPENSION", "PATCH", "SOLUTION","%"}, word) >= 0) {
						form = nameWords[i];
						wordLoc = wordLoc > 0 ? wordLoc : i;
						// Blanking the consumed word means the digit checks on neighbouring words
						// skip it later.
						nameWords[i] = "";
					}
				// Explicit units are checked first: any word ending in them becomes the strength.
				// With allowSpace, a word that is exactly the unit is joined to the word before
				// it.
				if (!string.IsNullOrEmpty(units)
					&& word.EndsWith(units.Trim().ToUpper())) {
						if (allowSpace && i > 0 && units.Length == word.Length) {
							strength = nameWords[i - 1] + " " + nameWords[i];
						} else {
							strength = nameWords[i];
						}
						wordLoc =  wordLoc > 0 ?  wordLoc : i;
						nameWords[i] = ""; 
					} else {
						//allow space
						if (allowSpace && i > 0 && (word == "MG" || word == "MCG" || word == "ML")) {
							strength = nameWords[i - 1] + " " + nameWords[i];
							wordLoc =  wordLoc > 0 ?  wordLoc : i;
							if (i >= 2 && nameWords[i - 2].Length > 0 && Regex.IsMatch(nameWords[i - 2], "[0-9]")) {
								strength = nameWords[i - 2] + " " + strength;
							}
							nameWords[i] = "";
						} else if (word.EndsWith("MG") || word.EndsWith("MCG") || word.EndsWith("ML") || word.EndsWith("%")) {
							strength = nameWords[i];
							wordLoc = wordLoc > 0 ? wordLoc : i;
							if (i >= 1 && nameWords[i - 1].Length > 0 && Regex.IsMatch(nameWords[i - 1], "[0-9]")) {
								strength = nameWords[i - 1] + " " + strength;
							}
							nameWords[i] = "";
						}
					}
			}
		}

		//set the sched data fields based on array of time tokens
		public static bool CalculateAdminFrequency(string[] codes, ScheduleData schedData, bool removeSchedEntry) {
			// Stops at the first token that sets a frequency, so at most one token is applied.
			// With removeSchedEntry set, that token is blanked in the caller's array so later
			// passes ignore it.
			for (int i = 0; i < codes.Length; i++) {
				if (CalculateAdminFrequency(codes[i], schedData)) {
					if (removeSchedEntry) {
						codes[i] = "";
					}
					return true;
				}
			}
			return false;
		}

		//set the sched data fields based on a single token 
		public static bool CalculateAdminFrequency(string code, ScheduleData schedData) {
			// "Q3D" sets EveryNDays to 3. A digit run too large for an int makes TryParse yield 0.
			if (Regex.IsMatch(code, "^Q[0-9]+D$", RegexOptions.IgnoreCase)) {
				int days = 1;
				if (code.Length > 2) {
					Int32.TryParse(code.Substring(1, code.Length - 2), out days);
					schedData.EveryNDays = days;
				} else {
					schedData.Daily = true;
				}
			} else if (Regex.IsMatch(code, "^Q[0-9]*W$", RegexOptions.IgnoreCase)) {
				int weeks = 1;
				if (code.Length > 2) {
					Int32.TryParse(code.Substring(1, code.Length - 2), out weeks);
				}
				schedData.EveryNDays = weeks * 7;
			} else if (Regex.IsMatch(code, "^Q[0-9]*M$", RegexOptions.IgnoreCase)) {
				int months = 1;
				if (code.Length > 2) {
					Int32.TryParse(code.Substring(1, code.Length - 2), out months);
				}
				schedData.EveryNDays = months * 30;
			} else if (Regex.IsMatch(code, "^QOD$", RegexOptions.IgnoreCase)) {
				schedData.EveryNDays = 2;
			} else if (Array.IndexOf<string>(new[] { "QD", "BID", "TID", "QID", "5ID", "AM", "PM", "HS", "QAM", "QPM", "QHS",
				"Q4H", "Q8H", "Q12H", "Q6H"}, code.ToUpper()) >= 0) {
				schedData.Daily = true;
			} else {
				// Unknown tokens return false and leave schedData unchanged.
				return false; //not calc'd
			}
			return true;
		}

		//set admin days
		public static bool ApplyDaysOfWeekFromAdminTimes(string[] adminTimes, ScheduleData sched) {
			// Day flags are only ever set, never cleared. The chained assignments set both the day
			// and daySpecific, so the result is true when any token names a day; "M-W-F" sets
			// three days at once.
			bool daySpecific = false;
			foreach (string adminTime in adminTimes) {
				//apply dow
				switch (adminTime.ToUpper().Trim()) {
					case "SUN":
					case "SUNDAY": daySpecific = sched.Sunday = true; break;
					case "MON":
					case "MONDAY": daySpecific = sched.Monday = true; break;
					case "TUE":
					case "TUESDAY": daySpecific = sched.Tuesday = true; break;
					case "WED":
					case "WEDNESDAY": daySpecific = sched.Wednesday = true; break;
					case "THU":
					case "THURSDAY": daySpecific = sched.Thursday = true; break;
					case "FRI":
					case "FRIDAY": daySpecific = sched.Friday = true; break;
					case "SAT":
					case "SATURDAY": daySpecific = sched.Saturday = true; break;
					case "M-W-F": daySpecific = sched.Monday = sched.Wednesday = sched.Friday = true; break;
				}
			}
			return daySpecific;
		}

		/// <summary>
		/// Changes the caller's list in place. With three or more entries, trimmed and upper-cased
		/// entries are joined with "|", and if that text contains "P|R|N" (as when a split "PRN"
		/// leaves P, R and N as adjacent entries), every entry equal to P, R or N is removed.
		/// </summary>
		public static void CleanInvalidAdminTimes(List<string> invalidAdminTimes) {
			//special case where we have P R N as invalid
			if (invalidAdminTimes.Count >= 3) {
				var invalidUpper = invalidAdminTimes.ToArray();
				for (int i = 0; i < invalidUpper.Length; i++) {
					invalidUpper[i] = invalidUpper[i].ToUpper().Trim();
				}
				var invalidVals = String.Join("|", invalidUpper);

				if (invalidVals.Contains("P|R|N")) {
					// Walking backwards keeps the remaining indexes valid while RemoveAt shifts
					// the later entries.
					for (var i = invalidAdminTimes.Count - 1; i >= 0; i--) {
						var invalidTime = invalidAdminTimes[i].ToUpper().Trim();
						if (invalidTime == "P" || invalidTime == "R" || invalidTime == "N")
							invalidAdminTimes.RemoveAt(i); //skip this later error message 
					}
				}
			}

			//no null/white/space allowed
			if (invalidAdminTimes.Exists(x => String.IsNullOrWhiteSpace(x)))
					invalidAdminTimes.RemoveAll(x => String.IsNullOrWhiteSpace(x));
		}

		/// <summary>
		/// Applies the admin time flags (i.e. [TREAT] or [SELF]) to the passed treatment
		/// </summary>
		/// <param name="adminValue">The value of the admin time.  This would include the [ ]</param>
		/// <param name="treatment">The TreatmentData you want the flags applied to</param>
		/// <returns>True if the passed adminTime is one of the special ones and was properly applied</returns>
		public static bool ApplyAdminTimeFlag(string adminValue, TreatmentData treatment) {
			bool isPrnIgnore = false;
			// Uses a local for the PRN flag, so callers of this overload do not learn whether PRN
			// was applied.
			return ApplyAdminTimeFlag(adminValue, treatment, ref isPrnIgnore);
		}
		/// <summary>
		/// Trailing ':', '-', ' ', '*' and ',' are trimmed and the match ignores case, so "prn:"
		/// and "SELF*" are both recognized. It returns true only for a recognized value; a null
		/// value or treatment returns false and changes nothing.
		/// </summary>
		public static bool ApplyAdminTimeFlag(string adminValue, TreatmentData treatment, ref bool isPrn) {

			if (adminValue != null && treatment != null) {
				adminValue.Trim();
				adminValue = adminValue.TrimEnd(':', '-', ' ', '*', ',');
				adminValue = adminValue.Trim();

				switch (adminValue.ToUpper()) {
					case "TREAT":
						treatment.IsTreatment = true; return true;
					case "SELF":
						treatment.IsSelfAdmin = true;
						return true;
					case "VITAL":
						treatment.IsVitalSign = true;
						return true;
					case "INFO":
						treatment.IsStandingOrder = true;
						return true;
					case "SCALE":
					case "SLIDE":
						treatment.IsSlidingScale = true;
						return true;
					case "SITE":
						treatment.RecordSite = true;
						return true;
					case "SUPPLY":
						treatment.IsSupply = true;
						return true;
					case "PRN":
						treatment.IsPRN = true;
						isPrn = true;
						return true;
					case "RESP":
						AppendVitalToRecord(treatment, "RESP");
						return true;
					case "BP":
					case "B/P":
						AppendVitalToRecord(treatment, "BP");
						return true;
					case "PULSE":
						AppendVitalToRecord(treatment, "PULSE");
						return true;
					case "BG":
					case "BS":
						AppendVitalToRecord(treatment, "BG");
						return true;
					case "PAIN":
						AppendVitalToRecord(treatment, "PAIN");
						return true;
					case "WEIGHT":
						AppendVitalToRecord(treatment, "WEIGHT");
						return true;
					case "TEMP":
						AppendVitalToRecord(treatment, "TEMP");
						return true;
					case "OXSAT":
					case "O2SAT":
						AppendVitalToRecord(treatment, "O2 SAT %");
						return true;
					case "CONSUME":
					case "CONSUMED":
						AppendVitalToRecord(treatment, "CONSUMED %");
						return true;
					case "PT/INR":
						AppendVitalToRecord(treatment, "PT/INR");
						return true;
					// SSBG is shorthand that records blood glucose and also turns on sliding scale
					// and site recording.
					case "SSBG":
						AppendVitalToRecord(treatment, "BG");
						treatment.IsSlidingScale = true;
						treatment.RecordSite = true;
						return true;
					case "NARC":
					case "CTRL":
						treatment.IsControlled = true;
						return true;
				}

				//custom record vitals
				if (adminValue.ToUpper().StartsWith("RECORD:")) {
						AppendVitalToRecord(treatment, adminValue.Substring(7));
						return true;
				}
				//custom v:
				if (adminValue.ToUpper().StartsWith("V:")) {
						AppendVitalToRecord(treatment, adminValue.Substring(2));
						return true;
				}
			}
			return false;
		}

		//add a vital name to a specific open slot
		private static void AppendVitalToRecord(TreatmentData treat, string newVital) {

			if (!String.IsNullOrEmpty(newVital)
				&& !newVital.Equals(treat.RecordVitalName, StringComparison.InvariantCultureIgnoreCase)
				&& !newVital.Equals(treat.RecordVitalName2, StringComparison.InvariantCultureIgnoreCase)
				&& !newVital.Equals(treat.RecordVitalName3, StringComparison.InvariantCultureIgnoreCase)
				&& !newVital.Equals(treat.RecordVitalName4, StringComparison.InvariantCultureIgnoreCase)) {
				if (String.IsNullOrEmpty(treat.RecordVitalName)) {
					treat.RecordVitalName = newVital;
					return;
				}
				if (String.IsNullOrEmpty(treat.RecordVitalName2)) {
					treat.RecordVitalName2 = newVital;
					return;
				}
				if (String.IsNullOrEmpty(treat.RecordVitalName3)) {
					treat.RecordVitalName3 = newVital;
					return;
				}
				if (String.IsNullOrEmpty(treat.RecordVitalName4)) {
					treat.RecordVitalName4 = newVital;
					return;
				}
			}
		}

		//gets the user-visible version string for the executing assembly (using the "File Version")
		internal static string GetAssemblyVersion(Assembly assm) {
			string ver = assm.GetName().Version.ToString();

			//fetch the "file version" and use it instead if it exists
			object[] attribs = assm.GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false);
			if (attribs.Length > 0) {
				ver = ((AssemblyFileVersionAttribute)attribs[0]).Version;
			}

			return ver;
		}
		
		//starting ID for messages, based on time... want to be less than 10,000,000
		public static int GetTransactionIdSeed() {
			DateTime start = new DateTime(2000, 1, 1);
			return (int)DateTime.Now.Subtract(start).TotalSeconds % 10000000;
		}

		/// <summary>
		/// The name is assigned only when the thread has none, because .NET throws
		/// InvalidOperationException when a thread that already has a name is named again.
		/// </summary>
		public static void NameCurrentThread(string name) {
			var currentThread = Thread.CurrentThread;
			if (currentThread.Name == null) {
				currentThread.Name = name;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// One lock for all LogMessage calls, so concurrent writers never open the same file at
		/// once or interleave their entries.
		/// </summary>
		static object _logThreadLock = new object();
		/// <summary>
		/// Seeded with the seconds since a fixed epoch when the type initializes, so ids issued
		/// after a restart start from a later value.
		/// </summary>
		static long _msgId = (long)DateTime.Now.Subtract(new DateTime(2000, 1, 1)).TotalSeconds; //initial hl7 message id is based off date now

		/// <summary>
		/// Appends to one file per log name per day, named "name_yyyyMMdd.log". Each entry is a
		/// header with the direction and a millisecond timestamp, then the message body and a blank
		/// line. Every exception is swallowed, so a logging failure never reaches the caller.
		/// </summary>
		public static void LogMessage(string logName, string sendReceive, string msgContents) {
			try {
				string logFile = Path.Combine(ActivityLog.LogDirectory, logName + "_" + DateTime.Now.ToString("yyyyMMdd") + ".log");
				lock (_logThreadLock) {
					using (StreamWriter writer = new StreamWriter(logFile, true)) {
						writer.WriteLine(sendReceive + "  [" + DateTime.Now.ToString("HH:mm:ss.fff") + "]");
						writer.WriteLine(msgContents + "\r\n");
						writer.Close();
					}
				}
			} catch {
			}
		}

		//takes the category config and perpetuates the fields to the treatment data
		public static void ApplyCategoryConfig(TreatmentData treat, CategoryConfigData categ, CategoryConfigData.ImportType defaultType) {
			// The category's order type sets the kind flags. Vital leaves IsTreatment unchanged,
			// and order types not listed leave all flags as they are.
			switch (categ.OrderType) {
				case CategoryConfigData.ImportType.Vital:
					treat.IsVitalSign = true;
					treat.PrintOnMAR = categ.PrintOnMAR;
					break;
				case CategoryConfigData.ImportType.Treatment:
					treat.IsVitalSign = false;
					treat.IsTreatment = true;
					break;
				case CategoryConfigData.ImportType.Medication:
					treat.IsTreatment = treat.IsVitalSign = treat.IsStandingOrder = false;
					break;
				case CategoryConfigData.ImportType.Informational:
					treat.IsStandingOrder = true;
					treat.IsTreatment = treat.IsVitalSign = false;
					treat.PrintOnMAR = categ.PrintOnMAR;
					treat.ShowInMedPass = categ.ShowInMedPass;
					treat.InsertOnly = categ.InsertOnly;
					break;
			}

			// Set the title
			treat.IsTitleEditable = categ.IsTitleEditable;
			// The title comes from the instructions only when the category asks for it and
			// instructions exist. Otherwise the category title is used only if the treatment has
			// none, so an existing title is kept.
			if (categ.TitleFromInstructions && !String.IsNullOrEmpty(treat.Instructions)) {
				treat.Title = GetTitleFromInstructions(treat.Instructions);
			} else {
				if (String.IsNullOrEmpty(treat.Title)) {
					treat.Title = categ.Title;
				}
			}
		}
		/// <summary>
		/// Uses only the first line and stops at a lone "-" word. Words are added while the title
		/// is under 25 characters and would not pass 30, so "Apply cream to affected area twice
		/// daily" gives "Apply cream to affected area" (28 characters). The first word is always
		/// kept, even if it is longer than 30.
		/// </summary>
		public static string GetTitleFromInstructions(string instructions) {
			var sb = new StringBuilder();
			instructions = instructions.Trim(new[]{'\r', '\n',' '});
			if (instructions.Contains("\r") && instructions.IndexOf('\r') > 0) {
				instructions = instructions.Substring(0, instructions.IndexOf('\r'));
			}
			var words = instructions.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length > 0)
				sb.Append(words[0]);
			int i = 1;
			while (sb.Length < 25 && i < words.Length && words[i] != "-") {
				if (sb.Length + 1 + words[i].Length > 30) {
					break; //over 30 
				}
				sb.Append(" " + words[i]);
				i++;
			}
			return sb.ToString();
		}

		/// <summary>
		/// Is the name or ip address passed, the local terminal running the code
		/// </summary>
		public static bool IsLocalComputer(string nameOrIpAddress) {
			if (String.IsNullOrEmpty(nameOrIpAddress))
				return false;
			nameOrIpAddress = nameOrIpAddress.Trim();

			// Text that starts like a dotted quad is compared exactly against the string form of
			// every unicast address on every interface. Any other text is compared with the
			// machine name, ignoring case.
			bool isIpAddress = Regex.IsMatch(nameOrIpAddress, @"^[0-9]+.[0-9]+.[0-9]+.[0-9]+");
			if (isIpAddress) {
				foreach (NetworkInterface netInterface in NetworkInterface.GetAllNetworkInterfaces()) {
					foreach (UnicastIPAddressInformation addressInfo in netInterface.GetIPProperties().UnicastAddresses) {
						if (addressInfo.Address.ToString().Equals(nameOrIpAddress)) {
							return true;
						}
					}
				}
				return false;
			} else {
				return nameOrIpAddress.Equals(Environment.MachineName, StringComparison.InvariantCultureIgnoreCase);
			}
		}

		public static string GetGuidHash(Guid g) {
			// The CRC of the GUID's string form, written as hex digits with BitConverter's dashes
			// removed.
			return BitConverter.ToString(GetStringHash(g.ToString())).Replace("-", String.Empty);
		}

		/// <summary>
		/// Null is treated as empty, and spaces are removed and the text upper-cased before
		/// hashing, so "ab c" and "ABC" give the same bytes. Encoding.Default follows the system
		/// code page, so non-ASCII text can hash differently on differently configured machines.
		/// </summary>
		public static byte[] GetStringHash(string rawStr) {
			if (rawStr == null) {
				rawStr = "";
			}
			rawStr = rawStr.Replace(" ", "");
			byte[] rawBytes = Encoding.Default.GetBytes(rawStr.ToUpper());
			Crc32 crc = new Crc32();
			crc.ComputeHash(rawBytes);
			return BitConverter.GetBytes(crc.CrcValue);
		}

		#endregion

		#region Import logging

		//special method since application error failed
		public static void SaveErrorImportLog(int errorCount, string providerName,  string errorText) {
			// Records a failed import with ImportType "ERROR". Exceptions thrown while building
			// the log or starting the save are swallowed so the caller's error handling is not
			// interrupted.
			try {
				ImportLog log = ImportLog.Create(null);
				log.CriticalErrorCount = errorCount;
				log.PharmacyId = EnvironmentInfo.CurrentPharmacy.OrganizationId;
				log.ImportSource = providerName;
				log.FinishDateTime = DateTime.Now;
				log.ImportType = "ERROR";
				log.Details = "Import Failed for the following reason: \r\n" + errorText;
				log.SaveAsync();
			} catch (Exception) {
				//just eat it
			}
		}

		// centralized import logging
		public static void AddImportLog(string importSource, string details,
			string importType = "SCHEDULED", Guid? assistedLivingCenterGuid = null, string sourceEventMessage = "", string sourceMessageDescription = "",
			string parsedMessageXml = "", string providerVersion = "", string importOptions = "", int patientInsertCount = 0, 
			int patientUpdateCount = 0, int newOrderCount = 0, int updateOrderCount = 0, int dcOrderCount = 0, 
			int dataErrorCount = 0, int criticalErrorCount = 0, Guid? patientGuid = null, string processingFlags = "",
			string errorId = "", string errorDetails = "") {
			// Unlike the two fatal-error helpers, this one has no try block, so failures while
			// building the log reach the caller. The CriticalErrorCount set next is replaced by
			// the criticalErrorCount argument further down.
			ImportLog log = ImportLog.Create(importSource);
			log.CriticalErrorCount = 1;
			log.PharmacyId = EnvironmentInfo.CurrentPharmacy.OrganizationId;
			log.ContactGUID = UserIdentity.LoggedInUser.ContactGUID;
			log.ImportStartDate = DateTime.Now;
			log.FinishDateTime = DateTime.Now;
			log.ImportType = importType;
			log.SourceEventMessage = sourceEventMessage;
			if (!String.IsNullOrEmpty(sourceEventMessage))
				log.SourceMessageHash = log.SourceMessageHash;
			log.Details = details;
			log.AssistedLivingCenterGUID = assistedLivingCenterGuid;
			log.SourceMessageDescription = sourceMessageDescription;
			log.ParsedMessageXml = parsedMessageXml;
			log.ProviderVersion = providerVersion;
			log.ImportOptions = importOptions;
			log.PatientInsertCount = patientInsertCount;
			log.PatientUpdateCount = patientUpdateCount;
			log.NewOrderCount = newOrderCount;
			log.UpdateOrderCount = updateOrderCount;
			log.DCOrderCount = dcOrderCount;
			log.DataErrorCount = dataErrorCount;
			log.CriticalErrorCount = criticalErrorCount;
			log.PatientGUID = patientGuid;
			log.ProcessingFlags = processingFlags;
			log.ErrorId = errorId;
			log.ErrorDetails = errorDetails;
			if (!String.IsNullOrEmpty(errorDetails))
				log.ErrorStackTraceHash = errorDetails.GetHashCode();
			// save the log in background
			log.SaveAsync();
		}

		// special method since exception could be from anywhere
		public static void SaveImportLogFatalError(DateTime startTime, string providerName, string sourceMsg, Exception ex) {
			// Details holds ex.ToString(), which includes the stack trace. A null ex throws inside
			// the try and is swallowed, so no log is saved.
			try {
				ImportLog log = ImportLog.Create(null);
				log.CriticalErrorCount = 1;
				log.PharmacyId = EnvironmentInfo.CurrentPharmacy.OrganizationId;
				log.ContactGUID = UserIdentity.LoggedInUser.ContactGUID;
				log.ImportSource = providerName;
				log.ImportStartDate = startTime;
				log.FinishDateTime = DateTime.Now;
				log.ImportType = "SCHEDULED";
				log.SourceEventMessage = sourceMsg;
				log.Details = "** Fatal Error ** \r\n" + ex.ToString();
				log.SaveAsync();
			} catch (Exception) {
				//just eat it
			}
		}

		
		#endregion

		#region Utility Methods

		// utility
		public static bool IsValidSSNLast4Digits(string ssnDigits, bool excludePossibleDummyVals) {
			// Only the last four characters are checked. They must all be digits (a four-digit
			// match in a four-character string covers it whole), and at least one must be
			// non-zero, so a value ending in "0000" fails. The optional list rejects common
			// placeholder values.
			if (!String.IsNullOrWhiteSpace(ssnDigits) && ssnDigits.Length >= 4) {
				var ssn = ssnDigits.Substring(ssnDigits.Length - 4); //ensure only 4 digits i.e. if  123-33-4444, extract the last 4
				bool valid = Regex.IsMatch(ssn, "[0-9][0-9][0-9][0-9]") && Regex.IsMatch(ssn, "[1-9]");  //nothing but numbers and at least one number that isn't 0
				if (excludePossibleDummyVals) {
					return valid && Array.IndexOf(new string[] { "1111", "2222", "3333", "1234", "6789" }, ssn) < 0;
				}
				return valid;
			}
			return false;
		}
		/// <summary>
		/// Equal strings match only if they also pass the stricter check, so two identical
		/// placeholders such as "1111", or two nulls, are not a match.
		/// </summary>
		public static bool IsSSNMatch(string ssn1, string ssn2) {
			//better check if the match is on dummy values
			return ssn1 == ssn2 && IsValidSSNLast4Digits(ssn1, true); 
		}

		/// <summary>
		/// Recent start dates end 10 years later. Older ones end a whole number of decades later,
		/// enough to pass today plus two years: a start 15 years ago gives ceil(17 / 10) = 2
		/// decades, which ends 5 years from now.
		/// </summary>
		public static DateTime GetLongTermDefaultEndDate(DateTime startDate) {
			DateTime endDate;
			if (startDate < DateTime.Today.AddYears(-9)) {
				int yearDiff = (int)Math.Ceiling(DateTime.Today.AddYears(2).Subtract(startDate).TotalDays / 365 / 10); //possible 10 year periods
				endDate = startDate.AddYears(yearDiff * 10);
			} else {
				endDate = startDate.AddYears(10);
			}
			return endDate; 
		}

		/// <summary>
		/// Splits on commas and skips blank entries. A token found in customTimeCodes expands into
		/// that code's times of day; a null lookup result keeps the token itself. Both the lookup
		/// and the kept token use the untrimmed text.
		/// </summary>
		public static string[] GetAllTimeValues(string rawValues, TimeCodeList customTimeCodes) {
			var allTimes = new List<string>();
			var custTimes = rawValues.Split(',');
			foreach (var t in custTimes) {
				if (t.Trim() != "") { //remove possible trailing and null
					TimeCode tCode = null;
					if (customTimeCodes != null) {
						tCode = customTimeCodes[t];
					}
					if (tCode != null) {
						allTimes.AddRange(tCode.TimesOfDay);
					} else {
						allTimes.Add(t);
					}
				}
			}
			return allTimes.ToArray();
		}

		/// <summary>
		/// Every read sends a real ping to the server, so callers should not read this in tight
		/// loops. An error in the result or a thrown exception gives false, and only the thrown
		/// case is traced.
		/// </summary>
		public static bool IsGalsaNexConnectable {
			get {
				try {
					var cmd = new RemoteServerPingCommand(0) { ComputerName = Environment.MachineName, SessionGuid = Guid.NewGuid(), SubscriptionGuid = null };
					var result = RemoteServerPingCommand.Send(cmd);
					return (result.Exception == null);
				} catch (Exception ex) {
					ActivityLog.Trace(0, "Failed to connect to backend server. Error: " + ex.Message);
					return false;
				}
			}
		}

		//utility method to get facility codes from defined facilities => used for patient import filtering usually  
		public static string[] GetPharmacyActiveFacilityCodes() {
			var alcs = AssistedLivingCenterList.Get(EnvironmentInfo.CurrentPharmacy.OrganizationId, false);
			List<string> allFacCodes = new List<string>();
			// Inactive and archived centers, and centers without a code, are skipped. One center
			// can add several codes.
			foreach (var a in alcs.Where(a => a.Status != OrganizationStatus.InActive
				&& a.Status != OrganizationStatus.Archive && !String.IsNullOrEmpty(a.PharmacyALCCode))) {
				allFacCodes.AddRange(a.PharmacyALCCodeArray);
			}
			// Codes from different centers are concatenated as they are; duplicates are kept.
			return allFacCodes.ToArray();
		}

		//basic template replacer for HL7 templates with encoding
		public static string Hl7ReplaceTemplateMacros(string template, Dictionary<string, string> keyValues) {
			// Each "$(Key)" in the template is replaced with the HL7-encoded value. Keys that are
			// not in the template have no effect, and placeholders with no matching key stay in
			// the text literally.
			var tempVal = template;
			foreach (var kvp in keyValues) {
				tempVal = tempVal.Replace("$(" + kvp.Key + ")", HL7Util.EncodeHL7(kvp.Value));
			}
			return tempVal;
		}

		#endregion
	}
}
