/*
 * Serializable record pairing an application Version with an integer schema version.
 */
using System;

namespace DortaRex.GalsaNex.Core.Offline.Adapters {
    [Serializable()]
    public class SchemaVersionInfo {
        public Version AppVersion;
        public int SchemaVersion;
    }
}
