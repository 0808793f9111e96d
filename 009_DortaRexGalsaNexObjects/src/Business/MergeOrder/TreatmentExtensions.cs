/*
 * Extension helpers for comparing and merging orders. HasFollowUpTasks checks whether the last
 * seven days of a PRN treatment's history touch any of a patient's incomplete tasks.
 * HasDifferentGPI compares the GPI found for two medication orders. GetComparedProperties builds
 * the DiffOrderProperty rows for a merge, taking each merged value from one side or leaving it
 * empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Objects.Business.MergeOrder
{
    public static class TreatmentExtensions
    {
        public static bool HasFollowUpTasks(this Treatment @this, Patient patient)
        {
            // Returns false for null arguments, split treatments and any treatment that is not
            // PRN, before any task lookup.
            if (@this == null || patient == null || @this.IsSplitted || !@this.PRN)
            {
                return false;
            }

            var incompletedTasks = patient.GetIncompletedTasks();

            if (incompletedTasks.Count == 0)
            {
                return false;
            }

            IList<Guid> taskGuids = new List<Guid>(incompletedTasks.Count);

            foreach (var task in incompletedTasks)
            {
                taskGuids.Add(task.TaskGuid);
            }

            // The history window is the seven days up to now, in local time. The first history
            // result whose task is still incomplete returns true.
            var now = DateTime.Now;

            foreach (var result in @this.GetHistory(now.AddDays(-7), now))
            {
                var task = result.GetTask();
                if (taskGuids.Contains(task.TaskGuid))
                {
                    return true;
                }
            }

            return false;
        }


        public static GPICompareState HasDifferentGPI(this MedicationTreatment @this, MedicationTreatment order)
        {
            try
            {
                // Any exception during lookup, like a missing identifier on either side, maps to
                // CantDetermine instead of propagating.
                var diOrder1 = QueryGPI(@this);
                var diOrder2 = QueryGPI(order);

                if (diOrder1 == null || diOrder2 == null)
                {
                    return GPICompareState.CantDetermine;
                }
                return diOrder1.Gpi != diOrder2.Gpi ? GPICompareState.Different : GPICompareState.Same;
            }
            catch (Exception)
            {
                return GPICompareState.CantDetermine;
            }
        }

        private static DrugIdentifier QueryGPI(MedicationTreatment order)
        {
            DrugIdentifier di1 = null;

            // Tries DrugId first and falls back to the NDC only when that found nothing. It
            // returns null if neither gives an identifier.
            if (order.DrugId.HasValue)
            {
                di1 = DrugIdentifierList.Get(order.DrugId.Value).FirstOrDefault();
            }

            if (di1 == null && !String.IsNullOrWhiteSpace(order.NDC))
            {
                di1 = DrugIdentifierList.Get(order.NDC).FirstOrDefault();
            }

            return di1;
        }

        public static IEnumerable<DiffOrderProperty> GetComparedProperties(this MedicationTreatment @this, MedicationTreatment order, bool mergeable, bool preserveCurrentValue)
        {
            // Returns null, not an empty sequence, when either order is null.
            if (@this == null || order == null) return null;

            // For each row the merged value is empty when the orders are not mergeable. Otherwise
            // it is this order's value when preserveCurrentValue is true, and the other order's
            // value when it is false.
            var retValue = new List<DiffOrderProperty>
            {
                new DiffOrderProperty("Drug", @this.Description, order.Description, mergeable == false ? string.Empty : preserveCurrentValue ? @this.Description : order.Description),
                new DiffOrderProperty("Strength", @this.DrugStrength, order.DrugStrength, mergeable == false ? string.Empty : preserveCurrentValue ? @this.DrugStrength : order.DrugStrength),
                new DiffOrderProperty("Form", @this.DrugForm, order.DrugForm, mergeable == false ? string.Empty : preserveCurrentValue ? @this.DrugForm : order.DrugForm),
                new DiffOrderProperty("Instructions", @this.Instructions, order.Instructions, mergeable == false ? string.Empty : preserveCurrentValue ? @this.Instructions : order.Instructions),
            };

            // Schedules are compared as one string: each order's sorted schedule descriptions
            // joined by newlines. A difference in count or wording therefore shows as different.
            var thisSchedules = string.Join(Environment.NewLine, @this.TreatmentSchedule.GetSortedList().Select(ts => ts.Description));
            var orderSchedules = string.Join(Environment.NewLine, order.TreatmentSchedule.GetSortedList().Select(ts => ts.Description));

            retValue.Add(new DiffOrderProperty("Schedule", thisSchedules, orderSchedules, mergeable == false ? string.Empty : preserveCurrentValue ? thisSchedules : orderSchedules));
            return retValue;
        }
    }
}
