/*
 * Contract for an object with a record flag, six data-to-record text slots, a read-only count, and
 * property change notifications.
 */
using System.ComponentModel;

namespace DortaRex.GalsaNex.Objects.Business.Base
{
    public interface IVitalsToRecordObject
    {
        event PropertyChangedEventHandler PropertyChanged;
        bool RecordData { get; set; }
        int DataToRecordCount { get; }
        string DataToRecord { get; set; }
        string DataToRecord2 { get; set; }
        string DataToRecord3 { get; set; }
        string DataToRecord4 { get; set; }
        string DataToRecord5 { get; set; }
        string DataToRecord6 { get; set; }
    }
}
