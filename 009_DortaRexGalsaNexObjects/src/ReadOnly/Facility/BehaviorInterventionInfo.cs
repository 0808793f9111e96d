/*
 * Holds one behavior intervention attached to a treatment, built straight from a data reader
 * rather than through mapping attributes. BehaviorInterventionList creates one instance for each
 * row its query returns, and the values are exposed through getters only. RegisterState copies the
 * same six fields in and out of a SerializationInfo so the object can be moved as state.
 */
using System;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Facility
{
    [Serializable()]
    public class BehaviorInterventionInfo : ReadOnlyBase<BehaviorInterventionInfo>
    {
        #region Business Properties and Methods

        //declare members
        private Guid _guid = default(Guid);
        private string _description;
        private int _seqNo;
        private bool _isMed = false;
        private bool _prompt;
        private string _code;

        //declare properties
        public Guid InterventionGUID
        {
            get
            {
                return _guid;
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }
        }

        public int SeqNo
        {
            get
            {
                return _seqNo;
            }
        }

        public bool IsMed
        {
            get { return _isMed; }
        }

        public bool Prompt
        {
            get { return _prompt; }
        }

        public string Code
        {
            get { return _code; }
        }

        /// <summary>
        /// The intervention GUID is the object's identity, so two instances read from rows with the
        /// same InterventionGUID report the same id.
        /// </summary>
        protected override object GetIdValue()
        {
            return this._guid;
        }

        #endregion

        #region Constructors

        private BehaviorInterventionInfo() { }

        /// <summary>
        /// Column names here must match the aliases in BehaviorInterventionList's SELECT, where
        /// Description, IsMed and Prompt are computed COALESCE columns rather than raw table
        /// columns.
        /// </summary>
        public BehaviorInterventionInfo(SafeDataReader dr)
        {
            _guid = dr.GetGuid("InterventionGUID");
            _description = dr.GetString("Description");
            _seqNo = dr.GetInt32("SeqNo");
            _isMed = dr.GetBoolean("IsMed");
            _prompt = dr.GetBoolean("Prompt");

            _code = dr.GetString("Code");
        }
        #endregion
        /// <summary>
        /// Base state is registered first. Each key string names the field it moves, so a field
        /// added to the class must also be listed here or it is not registered.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_description", ref _description, getState);
            GetOrSet(info, "_seqNo", ref _seqNo, getState);
            GetOrSet(info, "_isMed", ref _isMed, getState);
            GetOrSet(info, "_prompt", ref _prompt, getState);
            GetOrSet(info, "_code", ref _code, getState);
        }
    }
}
