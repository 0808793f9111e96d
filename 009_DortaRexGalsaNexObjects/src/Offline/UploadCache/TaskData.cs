/*
 * Cached, writable task for one patient, filtered by PatientGUID, with scheduling, completion,
 * reminder and audit fields. TrimData shortens the three free-text fields through a private
 * TruncateField before the task is used further.
 */
using DortaRex.GalsaNex.Core.Offline.UploadCache;
using System;

namespace DortaRex.GalsaNex.Objects.Offline.UploadCache
{
    public class TaskData : ICachedItem
    {
        public Guid GUID { get; set; }
        public bool IsReadOnly { get => false; }

        public Guid FilterGUID => PatientGUID;
        public Guid PatientGUID { get; set; }
        public int Version { get; set; }
        public bool IsNew { get; set; }
        public DateTime ScheduledTime { get; set; }

        public DateTime? CompletedTime { get; set; }

        public string CompletedResults { get; set; }

        public int ReminderMinutes { get; set; }

        public Guid ResultGuid { get; set; }

        public string TaskName { get; set; }

        public string TaskDesc { get; set; }

        public Guid? CreatedByContactGUID { get; set; }
        public Guid? CompletedByContactGUID { get; set; }
        public Guid? LastModifiedUserId { get; set; }
        public DateTime? LastModifiedDateTime { get; set; }
        public bool IsPRNFollowup { get; set; }

        /// <summary>
        /// Null comes back as is, and a longer string keeps its first maxLength characters, e.g. a
        /// 60-character TaskName keeps 50.
        /// </summary>
        private string TruncateField(string origValue, int maxLength)
        {
            if (origValue != null && origValue.Length > maxLength)
            {
                return origValue.Substring(0, maxLength);
            }
            return origValue;
        }

        internal void TrimData()
        {
            CompletedResults = TruncateField(CompletedResults, 255);
            // TaskName is limited to 50 characters, the other two fields to 255.
            TaskName = TruncateField(TaskName, 50);
            TaskDesc = TruncateField(TaskDesc, 255);
        }
    }
}
