/*
 * Holds one component of a lab result: its name, its own id, the lab-type component it refers to,
 * the result as raw text and as a decimal, and its ComponentTypes value. The properties only read
 * and write the fields. RegisterState carries the fields when the object is transferred.
 */
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.ReadOnly;
using System;

namespace DortaRex.GalsaNex.Objects
{
    [Serializable]
    public class ComponentsInfo : MobileObject
    {

        string _name;

        Guid _id;

        Guid _labTypeComponentId;

        /// <summary>
        /// Kept separate from the numeric value; nothing in this class parses one from the other.
        /// </summary>
        string _rawResult;

        /// <summary>
        /// Defaults to 0, so an unset numeric result cannot be told apart from a real 0 by this
        /// field alone.
        /// </summary>
        decimal _numericResult;

        ComponentTypes _type;


        #region Properties

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public ComponentTypes Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public Guid LabTypeComponentId
        {
            get { return _labTypeComponentId; }
            set { _labTypeComponentId = value; }
        }

        public string RawResult
        {
            get { return _rawResult; }
            set { _rawResult = value; }
        }

        public decimal NumericResult
        {
            get { return _numericResult; }
            set { _numericResult = value; }
        }
        #endregion

        /// <summary>
        /// Uses field names as keys, and both sides must use the same keys; a field missing here
        /// loses its value in transfer.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_name", ref _name, getState);

            GetOrSet(info, "_id", ref _id, getState);

            GetOrSet(info, "_labTypeComponentId", ref _labTypeComponentId, getState);

            GetOrSet(info, "_rawResult", ref _rawResult, getState);

            GetOrSet(info, "_numericResult", ref _numericResult, getState);

            GetOrSet(info, "_type", ref _type, getState);
        }

    }
}
