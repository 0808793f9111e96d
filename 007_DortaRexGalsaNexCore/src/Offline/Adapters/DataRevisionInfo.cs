/*
 * Serializable pair of nullable numbers: a revision number and a schema version.
 */
using System;

namespace DortaRex.GalsaNex.Core.Offline.Adapters {
    [Serializable()]
    public class DataRevisionInfo {
        public int? RevisionNo;
        public int? SchemaVersion;
    }
}
