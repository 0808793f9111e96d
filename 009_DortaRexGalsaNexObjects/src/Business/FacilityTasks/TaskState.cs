/*
 * Task timing state; Overdue is zero, so it is the default.
 */
namespace DortaRex.GalsaNex.Objects.Business.FacilityTasks
{
    public enum TaskState
    {
       Overdue,
       Due,
       Normal
    }
}
