/*
 * Names the input field a validation failure points to; the prefixes group fields by kind of
 * result. Members are numbered from 0 with None first, so default(MissedField) is None.
 */
namespace DortaRex.GalsaNex.Controls.Enums
{
    public enum MissedField
    {
        None,
        Vital1, Vital2, Vital3, Vital4, Vital5, Vital6,
        DosesGiven, 
        Site,
        Reason,
        PRNResult,
        TaskResult,
        PRNNonPharm,
        Time,
        Name,
        MP_Notes,
        CN_Category, CN_Notes,
        BM_Size, BM_Consistency, BM_Prompt,
        WO_Observation,
        IO_ActivityType, IO_OutputType,
        ElapsedMinutes,
        MD_Medication, MD_Method, MD_Reason, MD_Quantity
    }
}
