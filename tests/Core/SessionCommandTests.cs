/*
 * Defines a session command that inserts a note row through T-SQL into a table named at
 * construction. The test runs one such command alone, then two in a SessionCommandList through the
 * data portal. The list's second command names a table that does not exist, so its failure must
 * also undo the first insert, which shows the list runs in one transaction.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using Xunit;

namespace GalsaNex.Tests.Core
{
    /// <summary>
    /// A T-SQL insert into the notes table, run as the business objects' commands are.
    /// </summary>
    [Serializable]
    public class InsertNoteCommand : SessionCommand
    {
        private string _table;
        private Guid _id;
        private string _text;

        /// <summary>
        /// Creates an empty command, whose fields RegisterState then sets.
        /// </summary>
        private InsertNoteCommand() { }

        public InsertNoteCommand(string table, Guid id, string text)
        {
            _table = table;
            _id = id;
            _text = text;
        }

        protected override void InitCommand(IDbCommand command)
        {
            // The table name is joined into the text, while GUID and Text go as parameters. A null
            // Text is stored as an empty string through ISNULL, and SeqNo is always 1.
            command.CommandText = "INSERT INTO dbo." + _table + " (GUID, Text, SeqNo) VALUES (@GUID, ISNULL(@Text, ''), 1)";
            // Each name/value pair becomes one command parameter, named to match the @
            // placeholders above.
            foreach (var pair in new[] { Tuple.Create("@GUID", (object)_id), Tuple.Create("@Text", (object)_text) })
            {
                IDbDataParameter p = command.CreateParameter();
                p.ParameterName = pair.Item1;
                p.Value = pair.Item2;
                command.Parameters.Add(p);
            }
        }

        /// <summary>
        /// Carries all three fields with the base state, so an object rebuilt from this state
        /// builds the same statement.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_table", ref _table, getState);
            GetOrSet(info, "_id", ref _id, getState);
            GetOrSet(info, "_text", ref _text, getState);
        }
    }

    public class SessionCommandTests
    {
        [Fact]
        public void SessionCommandsRunInOneTransaction()
        {
            DataPortalTests.RunInDomain(_ =>
            {
                Guid first = Guid.NewGuid();
                // The command runs on its own; its row then reads back as a CoreNote, since the
                // insert fills every mapped column.
                DataPortal.Execute(new InsertNoteCommand("tblCoreNote", first, "by command"));
                Assert.Equal("by command", CoreNote.Get(first).Text);

                // The second statement fails, so the first one of the list is rolled back with it.
                Guid second = Guid.NewGuid();
                var list = new SessionCommandList();
                list.Add(new InsertNoteCommand("tblCoreNote", second, "rolled back"));
                list.Add(new InsertNoteCommand("tblMissing", Guid.NewGuid(), "fails"));
                // ThrowsAny, since the exception type raised by the missing table is not pinned
                // down; the first command's row must then be absent.
                Assert.ThrowsAny<Exception>(() => DataPortal.Execute(list));
                Assert.Throws<NHibernate.ObjectNotFoundException>(() => CoreNote.Get(second));
            });
        }
    }
}
