using DortaRex.GalsaNex.Objects.Business.FacilityTasks;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// This is here for those tasks which are:
    /// Not having to Require data every time; 
    /// i.e. Once we have answer, we have answer. 
    /// And At least 1 answer MUST be provided. 
    /// 
    /// AND the specific task cluster does NOT have data to record.
    /// 
    /// This should be used (via the AquireInputForCompletionFactory) instead of the AquireInputForCompletion aka. 
    /// as explained above. 
    /// </summary>
    public class DontNeedInputForCompletion : IAquireInputForCompletion
    {
        private Form _dialogOwner;

        public DontNeedInputForCompletion(Form dialogOwner = null)
        {
            _dialogOwner = dialogOwner;
        }

        /// <summary>
        /// Never shows the result/reason dialog, so needResult and needReason are ignored. A null
        /// cluster returns true with no prompt and no SetCompleted call.
        /// </summary>
        public bool AquireData(OrganizationTaskCluster taskCluster, bool needResult, bool needReason)
        {
            //No need to show dialg as this kind of task 
            //can Only Be completed... 
            //IOW: there is No point in having a task cluster 
            //active anymore as the task is already complete. 

            //Asking for witness as is.... 
            if (taskCluster != null)
            {
                AccessLoginDialog witnessDlag = null;

                if (taskCluster.RequireWitness)
                {
                    witnessDlag = new AccessLoginDialog(true, true, false);
                }

                // True without any prompt when no witness is required. This one value goes to
                // SetCompleted and is returned, so a cancelled witness login gives false to both.
                bool witnessValdiaitonResult = witnessDlag == null
                    || witnessDlag.ShowDialog(_dialogOwner) == DialogResult.OK;
                witnessDlag?.Dispose();

                //If required Witness Login and that failed, 
                //We chold revert the state, 
                //But it was not given.
                taskCluster.SetCompleted(witnessValdiaitonResult);

                return witnessValdiaitonResult;

            }

            //No Task Cluster, No Problemo...
            return true;
        }
    }
}
