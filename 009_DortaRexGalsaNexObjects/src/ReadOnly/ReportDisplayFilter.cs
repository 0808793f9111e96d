/*
 * Narrows a ReportList to the reports whose DisplayFlags expression matches the flags registered
 * through AddFlag. Flags are stored upper-cased, and each report's expression is matched
 * case-insensitively against them. FilterMatch splits the expression on commas and folds each term
 * into one running boolean, strictly left to right with no precedence. GetFilteredReports reads
 * the flag list when it is called, so all flags must be added before it runs.
 */
using System;
using System.Collections.Generic;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    public class ReportDisplayFilter
    {
        public enum AppFlags
        {
            VER_PRO,
            VER_SELECT,
            VER_PREMIUM,
            USR_READONLY,
            INVENTORY,
            INVENTORY_COUNT,
            BEHAVIOR,
            FACESHEET,
            SEPTREATMENTS,
            GATEKEEPER,
            EMERGENCY_SUPPLY,
            PREPOUR,
            ADL,
            CHARTNOTES,
            ORDER_REQUESTS,
            STOCK_ITEMS,
            CSM
        }
        private ReportList _reports;
        /// <summary>
        /// Flags are stored upper-cased. Duplicates are allowed and do no harm, because the list is
        /// only used for Contains.
        /// </summary>
        List<string> _currentAppFlags = new List<string>();

        public ReportDisplayFilter(ReportList reports)
        {
            _reports = reports;
        }

        public void AddFlag(AppFlags flag)
        {
            AddFlag(flag.ToString());
        }

        public void AddFlag(string flag)
        {
            _currentAppFlags.Add(flag.ToUpper());
        }

        public List<ReportInfo> GetFilteredReports()
        {
            List<ReportInfo> newReports = new List<ReportInfo>();
            foreach (ReportInfo reportInfo in _reports)
            {
                if (FilterMatch(reportInfo.DisplayFlags))
                {
                    newReports.Add(reportInfo);
                }
            }

            return newReports;
        }

        /// <summary>
        /// Worked example with flags {VER_SELECT} and filter "VER_PRO,|VER_SELECT,!USR_READONLY":
        /// the value starts true; VER_PRO gives true&amp;&amp;false = false; |VER_SELECT gives
        /// false||true = true; !USR_READONLY gives true&amp;&amp;!false = true. The report is
        /// shown.
        /// </summary>
        public bool FilterMatch(string reportFilter)
        {
            // A report with no flags expression is shown whatever flags are set.
            if (string.IsNullOrEmpty(reportFilter))
            {
                return true;
            }

            string[] filters = reportFilter.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            bool filterMatch = true; // start at true so we can build the last part correctly
            foreach (string filter in filters)
            {
                // Trim strips only '!', '|' and '&', from both ends of the term. Whitespace is
                // kept, so terms must not have spaces around the commas or they will never match.
                string trimmedFilter = filter.Trim( new char[] { '!', '|', '&' });
                bool currentFilterMatch = _currentAppFlags.Contains(trimmedFilter.ToUpper());

                // The operator is read from the untrimmed term. RemoveEmptyEntries guarantees it
                // has at least one character. Because the running value starts true, a '|' term in
                // first place always yields true.
                switch (filter[0])
                {
                    case '!':
                        filterMatch = filterMatch && ! currentFilterMatch;
                        break;
                    case '|':
                        filterMatch = filterMatch || currentFilterMatch;
                        break;
                    case '&':
                    default:
                        filterMatch = filterMatch && currentFilterMatch;
                        break;
                }
            }

            return filterMatch;
        }
    }
}
