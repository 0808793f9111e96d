using System;
using System.Data;
using System.Data.Common;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using NHibernate;

namespace DortaRex.GalsaNex.Core
{
    /// <summary>
    /// A command that writes one SQL statement, set up by InitCommand, inside an NHibernate
    /// session's transaction. Run on its own (DataPortal.Execute) it opens a session through DBMgr
    /// on the database its MapToDatabase attribute names and commits; given a Session, or run by a
    /// business object's Save through ExecuteInTransaction, it joins that session's transaction.
    /// </summary>
    [Serializable]
    public abstract class SessionCommand : CommandBase
    {
        [NonSerialized]
        private ISession _session;

        /// <summary>
        /// The caller's session to run in; null opens a session of the command's own. It does not
        /// travel to a remote data portal.
        /// </summary>
        public ISession Session
        {
            get { return _session; }
            set { _session = value; }
        }

        /// <summary>
        /// Sets the statement text, type and parameters of the command.
        /// </summary>
        protected abstract void InitCommand(IDbCommand command);

        /// <summary>
        /// Runs the statement on the session's connection, enlisted in its transaction. The T-SQL
        /// is adapted to the connection's database, as on Core's own connections.
        /// </summary>
        public virtual void ExecuteInTransaction(ISession session)
        {
            using (DbCommand command = session.Connection.CreateCommand())
            {
                session.GetCurrentTransaction()?.Enlist(command);
                var wrapper = new CommandWrapper(command, session.Connection.GetConnectionType());
                InitCommand(wrapper);
                wrapper.ExecuteNonQuery();
            }
        }

        protected override void DataPortal_Execute()
        {
            if (Session != null)
            {
                ExecuteInTransaction(Session);
                return;
            }
            using (ISession session = DBMgr.OpenSession(MapToDatabaseAttribute.FromType(GetType()).UpdateTo))
            using (ITransaction tx = session.BeginTransaction())
            {
                ExecuteInTransaction(session);
                tx.Commit();
            }
        }
    }

    /// <summary>
    /// Session commands run one after the other in one transaction, in the order added.
    /// </summary>
    [Serializable]
    public class SessionCommandList : SessionCommand
    {
        private MobileList<SessionCommand> _commands = new MobileList<SessionCommand>();

        public void Add(SessionCommand command)
        {
            _commands.Add(command);
        }

        public int Count
        {
            get { return _commands.Count; }
        }

        public override void ExecuteInTransaction(ISession session)
        {
            foreach (SessionCommand command in _commands)
                command.ExecuteInTransaction(session);
        }

        /// <summary>
        /// The list has no statement of its own; each command sets up its own.
        /// </summary>
        protected override void InitCommand(IDbCommand command)
        {
            throw new NotSupportedException("A SessionCommandList runs the statements of its commands.");
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_commands", ref _commands, getState);
        }
    }
}
