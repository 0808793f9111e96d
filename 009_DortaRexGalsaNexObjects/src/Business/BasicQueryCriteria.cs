/*
 * Criteria that name a stored SQL statement by Guid and carry positional parameters for it,
 * targeted at SqlDataContainer. SqlDataContainer's fetch reads the statement text using
 * SelectStatementId, then runs it with Parameters and CommandType.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business;

namespace DortaRex.GalsaNex.Objects.Business
{
    [Serializable]
    public class BasicQueryCriteria : ListCriteria
    {
        private Guid _selectStatementId;
        private MobileList<object> _parameters;
        /// <summary>
        /// Defaults to Text. As a public field it can be passed by ref to GetOrSet.
        /// </summary>
        public CommandType CommandType = CommandType.Text;

        public BasicQueryCriteria() : base(typeof(SqlDataContainer)) { }
        public BasicQueryCriteria(Guid sqlStatement, params object[] parameters) : base(typeof(SqlDataContainer)) 
        {
            _selectStatementId = sqlStatement;
            // A call with no extra arguments gives params an empty array, so _parameters is an
            // empty list rather than null.
            _parameters = new MobileList<object>(parameters);
        }

        public Guid SelectStatementId
        {
            get { return _selectStatementId; }
            set { _selectStatementId = value; }
        } 
        
        public object[] Parameters
        {
            // Returns null when the parameterless constructor was used, because _parameters is
            // then never assigned.
            get { return _parameters?.ToArray(); }
        }

        #region Data Access & Database
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, nameof(_selectStatementId), ref _selectStatementId, getState);
            GetOrSet(info, nameof(_parameters), ref _parameters, getState);
            GetOrSet(info, nameof(CommandType), ref CommandType, getState);
        }
        #endregion
    }
}
