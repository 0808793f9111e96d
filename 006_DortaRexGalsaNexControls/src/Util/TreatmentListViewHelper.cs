using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects;

namespace DortaRex.GalsaNex.Controls.Util
{
    internal static class TreatmentListViewHelper
    {
        public enum ImageIndexesEnum
        {
            None = -1,
            RedFlag = 0,
            New = 1,
            ReviewNew = 2,
            Suspended = 3,
            Discontinued = 4,
            Expiring = 5,
            Requested = 6,
            ReviewDC = 7
        }


        /// <summary>
        /// Assigns the images.
        /// </summary>
        /// <param name="lst">The LST.</param>
        public static void FillImageList(ImageList lst) {
            //NOTE: the order here matters for the ImageIndexesEnum enumeration
            lst.Images.Clear();
            lst.Images.AddRange(new Image[] { 
            Properties.Resources.Flag, //0
            Properties.Resources.new_smallicon,
            Properties.Resources.GreenFlag,
            Properties.Resources.suspended_smallicon,
            Properties.Resources.discontinued_smallicon,
            Properties.Resources.expiring_smallicon, 
            Properties.Resources.requested_smallicon, //6
            Properties.Resources.YellowFlag,  //7
            Properties.Resources.suspended_smallicon, //8
            });
        }


        /// <summary>
        /// Determines which image to display for a particular treatment 
        /// </summary>
        /// <param name="treatment">The treatment.</param>
        /// <param name="reviewEnabled">if set to <c>true</c> then treatment review is enabled.</param>
        /// <returns></returns>
        public static int GetImageIndexForTreatment(TreatmentInfo treatment, bool reviewEnabled) {
            ImageIndexesEnum ret = ImageIndexesEnum.None;

            if (treatment.NeedsReview) {
                ret = ImageIndexesEnum.RedFlag;
            }
            else if (reviewEnabled == true && treatment.ReviewNeeded) {
                if (treatment.IsDiscontinued) {
                    ret = ImageIndexesEnum.ReviewDC;
                }
                else {
                    ret = ImageIndexesEnum.ReviewNew;
                }
            }
            else if (treatment.IsDiscontinued) {
                ret = ImageIndexesEnum.Discontinued;
            }
            else if (treatment.IsSuspended) {
                ret = ImageIndexesEnum.Suspended;
            }
            else if (treatment.IsPendingRequest) {
                ret = ImageIndexesEnum.Requested;
            }
            else if (treatment.IsNewOrder && treatment.EndDateActual.Date > DateTime.Today) {
                ret = ImageIndexesEnum.New;
            }
            else if (treatment.IsExpiring) {
                ret = ImageIndexesEnum.Expiring;
            }

            return (int)ret;
        }

        /// <summary>
        /// Determines which image to display for a particular treatment 
        /// </summary>
        /// <param name="treatment">The treatment.</param>
        /// <param name="reviewEnabled">if set to <c>true</c> then treatment review is enabled.</param>
        /// <returns></returns>
        public static int GetImageIndexForTreatment(Treatment treatment, bool reviewEnabled, int expiringDays) {
            ImageIndexesEnum ret = ImageIndexesEnum.None;


            if (treatment == null)
            {
                return (int)ret;
            }
            else
            {
                if (treatment.NeedsReview)
                {
                    ret = ImageIndexesEnum.RedFlag;
                }
                else if (reviewEnabled == true && (DortaRex.GalsaNex.Objects.Business.TreatmentReview.ReviewStatus.Pending == treatment.ReviewStatus))
                {
                    if (treatment.EndDateActual < DateTime.Now)
                    {
                        ret = ImageIndexesEnum.ReviewDC;
                    }
                    else
                    {
                        ret = ImageIndexesEnum.ReviewNew;
                    }
                }
                else if (treatment.EndDateActual < DateTime.Now)
                {
                    ret = ImageIndexesEnum.Discontinued;
                }
                else if (treatment.IsSuspended)
                {
                    ret = ImageIndexesEnum.Suspended;
                }
                else if (treatment is MedicationTreatment && ((MedicationTreatment)treatment).IsPendingRequest)
                {
                    ret = ImageIndexesEnum.Requested;
                }
                else if (treatment.IsNewOrder && treatment.EndDateActual.Date > DateTime.Today)
                {
                    ret = ImageIndexesEnum.New;
                }
                else if (treatment.EndDateActual < DateTime.Today.AddDays(expiringDays))
                {
                    ret = ImageIndexesEnum.Expiring;
                }

                return (int)ret;
            }
        }

        /// <summary>
        /// Determines if the image displayed for the treatment would indicate flagged
        /// </summary>
        /// <param name="imageIndex">Index of the image currently displayed for the treatment </param>
        /// <returns>True or False for whether the image shown is a flag</returns>
        public static bool IsImageFlagged(int imageIndex) {
            switch(imageIndex)
            {
                case (int)TreatmentListViewHelper.ImageIndexesEnum.ReviewDC:
                case (int)TreatmentListViewHelper.ImageIndexesEnum.ReviewNew:
                case (int)TreatmentListViewHelper.ImageIndexesEnum.RedFlag:
                    return true;
                default:
                    return false;
            }
        }


        /// <summary>
        /// Gets the details info string for a treatment.
        /// </summary>
        /// <param name="treat">The treat.</param>
        /// <returns></returns>
        public static string GetDetailsForTreatment(TreatmentInfo treat) {
            List<string> details = new List<string>();
            if ((treat.SplitCount ?? 0) > 0) {
                //create strings for prn and routine
                //NOTE: language is important line for line so user can contact us for changes!
                string prnDesc = CreateDescription("PRN", treat.PRNSplitCount);
                string routineDesc = CreateDescription("Routine", treat.RoutineSplitCount);
                details.Add(string.Format("Split: {0}{1}", prnDesc, string.IsNullOrEmpty(prnDesc) == false && string.IsNullOrEmpty(routineDesc) == false ? string.Format(", {0}", routineDesc) : routineDesc));
            }
            else if (treat.IsPRN) {
                details.Add("PRN");
            }
            if (treat.IsSuspended) {
                //NOTE: language is important line for line so user can contact us for changes!
                details.Add("Suspended");
            }
            if (treat.IsManual == true && EnvironmentInfo.FeatureList.PharmacyOrders) {
                details.Add(string.Format("Added by {0}", string.IsNullOrEmpty(treat.CreatedByContact) ? "facility" : treat.CreatedByContact));
            }

            return string.Join(",", details.ToArray());
        }


        /// <summary>
        /// Creates a listview item for a treatment 
        /// </summary>
        /// <param name="treat">The treat.</param>
        /// <param name="imageIndex">The image index.</param>
        /// <param name="includeRXNumber">if set to <c>true</c> the RX number is included.</param>
        /// <returns></returns>
        public static ListViewItem CreateListViewItem(TreatmentInfo treat, int imageIndex, bool includeRXNumber) {
            ListViewItem item = new ListViewItem() {
                ImageIndex = imageIndex,
                Text = treat.Description,
                Tag = treat,
                SubItems = {
                    treat.TreatmentTypeDisplay, 
                    GetDetailsForTreatment(treat),
                    treat.StartDateActual.ToShortDateString(),
                    treat.EndDateActual.ToShortDateString(),
                    includeRXNumber ? treat.PharmacyRXCode : string.Empty,
                    string.Empty
                }
            };

            return item;
        }


        /// <summary>
        /// Creates a static string for an associated count
        /// </summary>
        /// <param name="description">The description.</param>
        /// <param name="count">associated count</param>
        /// <returns></returns>
        public static string CreateDescription(string description, int count) {
            if (count <= 0) {
                return string.Empty;
            }
            else if (count == 1) {
                return description;
            }
            else {
                return string.Format("{0} {1}s", count, description);
            }
        }


        /// <summary>
        /// Sorts the treatments.  This ordering is arbitrary.
        /// </summary>
        /// <param name="treatmentList">The treatment list.</param>
        /// <returns></returns>
        public static IEnumerable<TreatmentInfo> SortTreatments(TreatmentList treatmentList) {
            //alpha sort the tread and prn meds
            SortedList<string, TreatmentInfo> treatments = new SortedList<string, TreatmentInfo>();

            //add them into a sorted list
            foreach (TreatmentInfo info in treatmentList) {
                treatments.Add(string.Format("{0}_{1}_{2}", info.Description, info.EndDate.ToString("yyyyMMdd"), treatments.Count), info);
            }

            //return the values
            return treatments.Values;
        }

        /// <summary>
        /// Schedules strings, in a more general format such as hourly, etc.
        /// Create the display for the schedule of a treatment
        /// </summary>
        /// <param name="this">The treatments to use in the delegates</param>
        /// <returns>A string that represents the schedule</returns>
        public static string ScheduleDetails(this Treatment @this)
        {
            if (@this is PhysicalTreatment)
            {
                return string.Empty;
            }
            else
            {
                if (@this.PRN)
                {
                    return "PRN";
                }
                else
                {
                    string separator = ", ";
                    string schedule = string.Join(separator, @this.TreatmentSchedule.GetSortedList().Select(ts => ts.Description));

                    if (@this.IsSplitted)
                    {
                        //create strings for prn and routine
                        //NOTE: language is important line for line so user can contact us for changes!
                        string prnDesc = CreateDescription("PRN", @this.PRNSplitCount);

                        return string.Format("Split: {0}{1}", prnDesc, string.IsNullOrEmpty(prnDesc) == false && string.IsNullOrEmpty(schedule) == false ? string.Format(", {0}", schedule) : schedule);
                    }
                    else
                    {
                        return schedule;
                    }
                }
            }
        }
    }
}
