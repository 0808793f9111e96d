using DortaRex.GalsaNex.Objects.Business.FacilityTasks;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public class AquireInputForCompletionFactory
    {
        public static IAquireInputForCompletion Create(OrganizationTaskCluster taskCluster, Form dialogOwner = null)
        {
            // Only a cluster not yet overdue (an overdue one needs a reason) needing data neither
            // each time nor to record skips the result dialog. A null taskCluster throws here.
            if ((taskCluster.State == TaskState.Normal || taskCluster.State == TaskState.Due) 
                && (!taskCluster.RequireEachTime && !taskCluster.HasDataToRecord))
            {
                return new DontNeedInputForCompletion(dialogOwner);
            }
            else
            {
                return new AquireInputForCompletion(dialogOwner);
            }
        }
    }
}
