/*
 * Asks the user for a task cluster's result or reason in a dialog, then for a witness login if the
 * cluster requires one, and returns true only when every dialog shown ends with OK. Both dialogs
 * are disposed in the finally block, even if showing one throws.
 */
using DortaRex.GalsaNex.Objects.Business.FacilityTasks;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public class AquireInputForCompletion : IAquireInputForCompletion
    {
        private Form _dialogOwner;

        public AquireInputForCompletion(Form dialogOwner = null)
        {
            _dialogOwner = dialogOwner;
        }

        public bool AquireData(OrganizationTaskCluster taskCluster, bool needResult, bool needReason)
        {
            var dialog = new RequireResultForOrgTaskDialog(taskCluster, needResult, needReason);
            AccessLoginDialog witnessDlag = null;

            if (taskCluster != null && taskCluster.RequireWitness)
            {
                witnessDlag = new AccessLoginDialog(true, true, false);
            }

            try
            {
                // The && short-circuits, so cancelling the result dialog returns false without
                // ever showing the witness login.
                return
                    dialog.ShowDialog(_dialogOwner) == DialogResult.OK
                    && (witnessDlag == null || witnessDlag.ShowDialog(_dialogOwner) == DialogResult.OK);
            }
            finally
            {
                dialog.Dispose();
                if (witnessDlag != null)
                    witnessDlag.Dispose();
            }
        }
    }
}
