/*
 * Runs NHibernate-backed notes end to end inside a separate application domain. In that domain,
 * Runner exports the schema, runs the test body and rewraps any failure as an
 * InvalidOperationException carrying its text. The first test saves, finds, updates, lists in
 * SeqNo order, queries raw T-SQL and deletes a note. The second shows the Text rule blocking a
 * save. The third posts serialized fetch requests straight to the web service portal host,
 * compressed and plain, and reads back either the object or the server's error data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Server;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Core.Validation;
using GalsaNex.Tests.Objects;
using Xunit;
using ServerPortal = DortaRex.GalsaNex.Core.Server.Hosts.WebServicePortal;

namespace GalsaNex.Tests.Core
{
    /// <summary>
    /// The data portal runs the business objects in the process (RunLocal) against a SQLite file
    /// through DBMgr, configured by the program's .config file; each test runs in its own
    /// application domain with such a file.
    /// </summary>
    public class DataPortalTests
    {
        /// <summary>
        /// ObjectsDatabase.InDomain creates a Runner in the domain it builds, so each test body and
        /// its asserts run there, not in the calling domain.
        /// </summary>
        internal static void RunInDomain(Action<string> test)
        {
            ObjectsDatabase.InDomain<Runner>("GalsaNex.Tests", runner => runner.Run(test));
        }

        public class Runner : MarshalByRefObject
        {
            public void Run(Action<string> test)
            {
                // Exports the mapped schema to the domain's database before the body runs, so
                // tblCoreNote exists for it.
                DBMgr.ExportSchema(false, true);
                try
                {
                    // The body receives the current environment name; the tests shown here ignore
                    // it.
                    test(AppConfig.CurrentEnvironment);
                }
                catch (Exception ex)
                {
                    // assertion exceptions do not cross application domains
                    throw new InvalidOperationException(ex.ToString());
                }
            }
        }

        [Fact]
        public void BusinessObjectIsSavedFetchedAndListedThroughDBMgr()
        {
            RunInDomain(_ =>
            {
                CoreNote note = CoreNote.New();
                Assert.True(note.IsNew);
                note.Text = "first";
                note.SeqNo = 3;
                object savedAs = null;
                // Save returns the object to keep using, and the Same check confirms it is the one
                // the Saved event reported as NewObject.
                note.Saved += (sender, e) => savedAs = e.NewObject;
                note = note.Save();
                Assert.Same(note, savedAs);
                Assert.False(note.IsNew);
                Assert.NotEqual(Guid.Empty, note.Id);
                Assert.Equal(note.Id, CoreNote.IdOf("first"));
                // A Text with no matching row gives null rather than an exception.
                Assert.Null(CoreNote.IdOf("none"));

                CoreNote second = CoreNote.New();
                second.Text = "second";
                second.SeqNo = 1;
                // Its return value is dropped, but the row is still written; only the list below
                // reads it.
                second.Save();

                CoreNote fetched = CoreNote.Get(note.Id);
                Assert.Equal("first", fetched.Text);
                fetched.Text = "changed";
                fetched.Save();
                Assert.Equal("changed", CoreNote.Get(note.Id).Text);

                // Both notes have SeqNo of at least 1 (3 and 1), so both come back in ascending
                // order: "second" (1) before the first note, now "changed" (3).
                var list = DataPortal.Fetch<CoreNoteList>(new ListCriteria(typeof(CoreNoteList))
                {
                    Filter = ExtraFilter.GreaterThanOrEqual("SeqNo", 1),
                    Sorting = ExtraFilter.SortBy(Columns.SeqNo, SortOrder.Asc)
                });
                Assert.Equal(new[] { "second", "changed" }, list.Select(n => n.Text).ToArray());

                // Core's own connection runs T-SQL on the same file.
                using (IDbConnection conn = DBMgr.GetDBConnection())
                using (IDbCommand cmd = conn.CreateCommand())
                {
                    // The connection rewrites T-SQL forms (TOP, ISNULL, + concatenation, NOLOCK)
                    // for the SQLite file. The lowest SeqNo is 1, so the result is "second" plus
                    // "!".
                    cmd.CommandText = "SELECT TOP (1) ISNULL(Text, '') + '!' FROM tblCoreNote WITH (NOLOCK) ORDER BY SeqNo";
                    Assert.Equal("second!", cmd.ExecuteScalar());
                }

                // Delete only marks the object; the following Save removes the row, after which
                // Get throws NHibernate's not-found exception.
                fetched.Delete();
                fetched.Save();
                Assert.Throws<NHibernate.ObjectNotFoundException>(() => CoreNote.Get(note.Id));
            });
        }

        [Fact]
        public void InvalidObjectIsNotSaved()
        {
            RunInDomain(_ =>
            {
                CoreNote note = CoreNote.New();
                // A new note has a null Text, so exactly one rule is broken, on Text, and Save
                // refuses with a ValidationException.
                Assert.False(note.IsValid);
                Assert.Equal("Text", note.BrokenRulesCollection.Single().Property);
                Assert.Throws<ValidationException>(() => note.Save());
                note.Text = "now valid";
                Assert.True(note.IsValid);
            });
        }

        [Fact]
        public void WebServiceHostAnswersSerializedRequests()
        {
            RunInDomain(_ =>
            {
                CoreNote note = CoreNote.New();
                note.Text = "remote";
                note = note.Save();

                var host = new ServerPortal();
                var context = new DataPortalContext(null, true);
                // FetchCompressed takes a gzip-compressed MobileFormatter payload of a
                // FetchRequest and answers in the same form; the plain Fetch below skips the
                // compression.
                byte[] answer = host.FetchCompressed(DortaRex.GalsaNex.Core.Serialization.GzipCompressionUtils.Compress(
                    MobileFormatter.Serialize(new ServerPortal.FetchRequest(typeof(CoreNote), new IdentityCriteria(typeof(CoreNote), note.Id), context))));
                var result = (DataPortalResult)MobileFormatter.Deserialize(DortaRex.GalsaNex.Core.Serialization.GzipCompressionUtils.Decompress(answer));
                var fetched = (CoreNote)result.ReturnObject;
                Assert.Equal("remote", fetched.Text);
                Assert.False(fetched.IsNew);

                // A random Guid matches no row. The error comes back inside the result rather than
                // being thrown: ReturnObject is null, and ErrorData names the server's inner
                // exception type.
                result = (DataPortalResult)MobileFormatter.Deserialize(host.Fetch(MobileFormatter.Serialize(
                    new ServerPortal.FetchRequest(typeof(CoreNote), new IdentityCriteria(typeof(CoreNote), Guid.NewGuid()), context))));
                Assert.Null(result.ReturnObject);
                Assert.True(result.ErrorData.IsServerDataPortalException);
                Assert.Equal(typeof(NHibernate.ObjectNotFoundException).FullName, result.ErrorData.InnerError.ExceptionTypeName);
            });
        }
    }
}
