using System;

namespace DortaRex.GalsaNex.Core.Util
{
    /// <summary>
    /// Thrown when a task run on another thread failed; the marker names the task.
    /// </summary>
    [Serializable]
    public class NestedTaskException : Exception
    {
        public NestedTaskException(string taskMarker, Exception innerException)
            : base(taskMarker + ": " + (innerException == null ? string.Empty : innerException.Message), innerException)
        {
            TaskMarker = taskMarker;
        }

        protected NestedTaskException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }

        public string TaskMarker { get; private set; }
    }
}
