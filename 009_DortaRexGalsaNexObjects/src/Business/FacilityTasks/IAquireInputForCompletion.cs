/*
 * Collects result and reason input for a task cluster, as the caller's flags request.
 */
namespace DortaRex.GalsaNex.Objects.Business.FacilityTasks;

public interface IAquireInputForCompletion
{
    bool AquireData(OrganizationTaskCluster taskCluster, bool needResult, bool needReason);
}
