namespace DortaRex.GalsaNex.Objects.Dashboard.Enum;

/// <summary>
/// Status for external workflow step. Required for integration with external services.
/// </summary>
public enum WorkflowStatus
{
    /// <summary>
    /// Default state;
    /// </summary>
    New,
    /// <summary>
    /// External service uses this value to indicate work in progress;
    /// </summary>
    InWork,
    /// <summary>
    /// External service uses this value to indicate of successfully sending request to external party;
    /// </summary>
    SentToPharmacy,
    /// <summary>
    /// Workflow step is completed;
    /// </summary>
    Completed,
    /// <summary>
    /// External service uses this value to indicate failure to send request to external party;
    /// </summary>
    Failed,
}
