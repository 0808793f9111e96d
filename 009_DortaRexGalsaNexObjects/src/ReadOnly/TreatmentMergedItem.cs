/*
 * Holds one recorded merge between a manually entered treatment and an imported treatment for a
 * patient, with who merged it and when, an optional undo time and undo user, and the merge type.
 * The reader constructor fills the scalar columns and parses the MergeType column into the
 * command's enum when that column is not null. The merge payload is stored as an XML string and is
 * deserialized into a TreatmentMergedCommand.MergeData only when Data is first read, then cached
 * in _data. RegisterState carries both the string and the cache, so an already parsed payload
 * crosses serialization together with its source text.
 */
using System;
using System.Data;
using System.IO;
using System.Xml.Serialization;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Objects.Commands;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable()]
    public class TreatmentMergedItem : ReadOnlyBase<TreatmentMergedItem>
    {
        #region Fields
        private TreatmentMergedCommand.MergeData _data;
        private Guid _manualTreatmentGUID;
        private Guid _importedTreatmentGUID;
        private Guid _guid;
        private DateTime _mergeDateTime;
        private Guid _patientGuid;
        private string _mergeDataString;
        private string _mergeUser;
        private DateTime? _undoDateTime = null;
        private string _undoUser;
        private TreatmentMergedCommand.MergeType _mergeType;

        #endregion

        #region Overrides 
        protected override object GetIdValue()
        {
            return Guid;
        }
        #endregion

        #region Constructors and Factory Methods
        private TreatmentMergedItem() { }

        internal TreatmentMergedItem(SafeDataReader dr)
        {
            Guid = dr.GetGuid("GUID");
            ManualTreatmentGUID = dr.GetGuid("ManuallyEnteredTreatmentGUID");
            ImportedTreatmentGUID = dr.GetGuid("ImportedTreatmentGUID");
            PatientGuid = dr.GetGuid("PatientGUID");
            MergeDataString = dr.GetString("MergeData");
            // The null argument is the fallback for a missing value, so a merge that was never
            // undone keeps UndoDateTime null.
            UndoDateTime = dr.GetDateTime("UndoDateTime", null);
            MergeUser = dr.GetString("MergeUser");
            UndoUser = dr.GetString("UndoUser");
            UndoDateTime = dr.GetDateTime("UndoDateTime", null);
            MergeDateTime = dr.GetDateTime("MergingDateTime");


#pragma warning disable S2229
            // When the column is DB null, MergeType keeps default(MergeType), the enum's zero
            // value. Otherwise the text must be a member name or a number, or Enum.Parse throws
            // ArgumentException and the row fails to load.
            if (!(dr.GetValue("MergeType") is DBNull))
            {
                MergeType = (TreatmentMergedCommand.MergeType)Enum.Parse(typeof(TreatmentMergedCommand.MergeType), dr.GetString("MergeType"));

            }
#pragma warning restore S2229
        }
        #endregion

        #region Properties


        public Guid ManualTreatmentGUID { get { return _manualTreatmentGUID; } private set { _manualTreatmentGUID = value; } }
        public Guid ImportedTreatmentGUID { get { return _importedTreatmentGUID; } private set { _importedTreatmentGUID = value; } }
        public Guid Guid { get { return _guid; } private set { _guid = value; } }
        public DateTime MergeDateTime { get { return _mergeDateTime; } private set { _mergeDateTime = value; } }
        public Guid PatientGuid { get { return _patientGuid; } private set { _patientGuid = value; } }
        public string MergeDataString { get { return _mergeDataString; } private set { _mergeDataString = value; } }
        public string MergeUser { get { return _mergeUser; } private set { _mergeUser = value; } }
        public DateTime? UndoDateTime { get { return _undoDateTime; } private set { _undoDateTime = value; } }
        public string UndoUser { get { return _undoUser; } private set { _undoUser = value; } }
        public TreatmentMergedCommand.MergeType MergeType { get { return _mergeType; } private set { _mergeType = value; } }
        /// <summary>
        /// On the first read the stored XML is deserialized and the result is cached, and later
        /// reads return the cached object. A null MergeDataString returns null without caching, so
        /// the same check runs on every read. Malformed XML makes Deserialize throw
        /// InvalidOperationException.
        /// </summary>
        public TreatmentMergedCommand.MergeData Data
        {
            get
            {
                if (_data == null)
                {

                    if (MergeDataString == null)
                        return null;

                    XmlSerializer serializer = new XmlSerializer(typeof(TreatmentMergedCommand.MergeData));
                    // The StringReader is disposed by the using block even if deserialization
                    // throws, and _data is then left unassigned.
                    using (TextReader tr = new StringReader(MergeDataString))
                    {
                        _data = (TreatmentMergedCommand.MergeData)serializer.Deserialize(tr);
                    }
                }
                return _data;
            }

        }
        #endregion

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            // _data is registered together with _mergeDataString, so after transfer Data either
            // returns the carried object or rebuilds it from the string.
            GetOrSet(info, "_data", ref _data, getState);
            GetOrSet(info, "_manualTreatmentGUID", ref _manualTreatmentGUID, getState);
            GetOrSet(info, "_importedTreatmentGUID", ref _importedTreatmentGUID, getState);
            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_mergeDateTime", ref _mergeDateTime, getState);
            GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
            GetOrSet(info, "_mergeDataString", ref _mergeDataString, getState);
            GetOrSet(info, "_mergeUser", ref _mergeUser, getState);
            GetOrSet(info, "_undoDateTime", ref _undoDateTime, getState);
            GetOrSet(info, "_undoUser", ref _undoUser, getState);
            GetOrSet(info, "_mergeType", ref _mergeType, getState);
        }
    }
}
