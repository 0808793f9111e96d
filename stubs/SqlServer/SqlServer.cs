// Stand-in for the SQL Server databases that 013's Framework LTC, 029's AlnoRel and 033's RxKey providers read through
// SqlClient, and 026's MOT provider through FreeTDS's ODBC driver. It speaks TDS 7.4 on 127.0.0.1 (no encryption, any
// login) and runs each batch or sp_executesql call, stored procedures included, on the SQLite file of the login's
// database (of its user's name where it names none), its schema dbo being the same file.
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace SqlServer
{
    /// <summary>
    /// Listens on 127.0.0.1 and a free port (DataSource). A database name is the SQLite file <c>name.db</c> in the
    /// folder it was given (a login naming none has its default database, here the one named as its user); a name without
    /// a file is refused as SQL Server refuses it (error 4060). Results carry each
    /// column in the SQL Server type of its SQLite declared type (INT int, INTEGER bigint, TINYINT tinyint, BIT bit,
    /// DATETIME datetime, DECIMAL decimal(28, 10), UNIQUEIDENTIFIER uniqueidentifier, BLOB varbinary(max), text nvarchar(max));
    /// GUIDs are kept as text.
    /// </summary>
    public sealed class TdsServer : IDisposable
    {
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };  // SQL_Latin1_General_CP1_CI_AS
        private const byte DecimalScale = 10;  // decimal(28, 10): the value times 10^10
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly string _folder;

        public TdsServer(string folder)
        {
            _folder = folder;
            _listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        /// <summary>The server as a connection string's Data Source names it.</summary>
        public string DataSource
        {
            get { return "127.0.0.1," + ((IPEndPoint)_listener.LocalEndpoint).Port; }
        }

        public void Dispose()
        {
            _listener.Stop();
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = _listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        private void Serve(TcpClient client)
        {
            SQLiteConnection db = null;
            try
            {
                using (client)
                {
                    Stream stream = client.GetStream();
                    byte type;
                    byte[] message;
                    while ((message = Read(stream, out type)) != null)
                    {
                        var reply = new MemoryStream();
                        var w = new BinaryWriter(reply);
                        try
                        {
                            switch (type)
                            {
                                case 0x12: PreLogin(w); break;
                                case 0x10: db = Login(message, w); break;
                                case 0x01: Batch(db, message, w); break;
                                case 0x03: Rpc(db, message, w); break;
                                case 0x06: Done(w, 0xFD, 0x0020, 0); break;
                                // Other message types, such as bulk loads (0x07) and transaction
                                // manager requests (0x0E), are answered with an error here, while
                                // SQL Server carries them out.
                                default: throw new NotSupportedException("TDS message type 0x" + type.ToString("X2"));
                            }
                        }
                        catch (Exception e) when (e is SQLiteException || e is NotSupportedException)
                        {
                            // Every SQLite failure or unsupported request goes back as error
                            // 50000, severity 16, with SQLite's own message, not the number and
                            // wording SQL Server would give for the same fault.
                            Error(w, 50000, e.Message);
                            Done(w, 0xFD, 0x0002, 0);
                        }
                        Write(stream, reply.ToArray());
                    }
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
            finally
            {
                if (db != null) db.Dispose();
            }
        }

        private static void PreLogin(BinaryWriter w)
        {
            // VERSION, ENCRYPTION (not supported), INSTOPT, MARS (off); offsets and lengths big-endian
            w.Write(new byte[] { 0x00, 0, 21, 0, 6, 0x01, 0, 27, 0, 1, 0x02, 0, 28, 0, 1, 0x04, 0, 29, 0, 1, 0xFF });
            w.Write(new byte[] { 15, 0, 0x07, 0xD0, 0, 0, 0x02, 0x00, 0x00 });
        }

        /// <summary>
        /// Any user name and password are accepted; SQL Server checks them and refuses a wrong
        /// login with error 18456. Here only the database name decides whether the login succeeds.
        /// </summary>
        private SQLiteConnection Login(byte[] m, BinaryWriter w)
        {
            string database = Encoding.Unicode.GetString(m, BitConverter.ToUInt16(m, 68), 2 * BitConverter.ToUInt16(m, 70));
            if (database.Length == 0)  // the login's default database: the one named as its user
                database = Encoding.Unicode.GetString(m, BitConverter.ToUInt16(m, 40), 2 * BitConverter.ToUInt16(m, 42));
            string file = Path.Combine(_folder, database + ".db");
            if (database.Length == 0 || !File.Exists(file))
            {
                Error(w, 4060, "Cannot open database \"" + database + "\" requested by the login. The login failed.");
                Done(w, 0xFD, 0x0002, 0);
                return null;
            }
            var db = new SQLiteConnection("Data Source=" + file + ";BinaryGUID=False");
            db.Open();
            using (var attach = new SQLiteCommand("ATTACH DATABASE @file AS dbo; CREATE TABLE IF NOT EXISTS sql_modules (name TEXT PRIMARY KEY COLLATE NOCASE, definition TEXT)", db))
            {
                attach.Parameters.AddWithValue("@file", file);
                attach.ExecuteNonQuery();
            }
            Token(w, 0xE3, b => { b.Write((byte)1); BVarChar(b, database); BVarChar(b, ""); });
            Token(w, 0xE3, b => { b.Write((byte)7); b.Write((byte)5); b.Write(Collation); b.Write((byte)0); });
            Token(w, 0xAD, b => { b.Write((byte)1); b.Write(new byte[] { 0x74, 0, 0, 4 }); BVarChar(b, "SQLite"); b.Write(new byte[] { 15, 0, 0x07, 0xD0 }); });
            Done(w, 0xFD, 0, 0);
            return db;
        }

        private static void Batch(SQLiteConnection db, byte[] m, BinaryWriter w)
        {
            int o = BitConverter.ToInt32(m, 0);  // past ALL_HEADERS
            Execute(db, Encoding.Unicode.GetString(m, o, m.Length - o), new List<KeyValuePair<string, object>>(), w, false);
        }

        /// <summary>sp_executesql (procedure id 10): the statement, its parameter list, then the parameters' values.</summary>
        private static void Rpc(SQLiteConnection db, byte[] m, BinaryWriter w)
        {
            int o = BitConverter.ToInt32(m, 0);
            int nameLength = BitConverter.ToUInt16(m, o);
            string procedure = nameLength == 0xFFFF ? "#" + BitConverter.ToUInt16(m, o + 2) : Encoding.Unicode.GetString(m, o + 2, 2 * nameLength);
            // Only sp_executesql can be called by RPC; any other procedure, by name or id, such as
            // sp_prepare or a stored procedure called directly, is refused, though SQL Server runs
            // them.
            if (procedure != "#10" && !procedure.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("Could not find stored procedure '" + procedure + "'.");
            o += (nameLength == 0xFFFF ? 4 : 2 + 2 * nameLength) + 2;
            var values = new List<KeyValuePair<string, object>>();
            while (o < m.Length)
            {
                string name = Encoding.Unicode.GetString(m, o + 1, 2 * m[o]);
                o += 1 + 2 * m[o] + 1;  // name, status flags
                values.Add(new KeyValuePair<string, object>(name, ReadValue(m, ref o)));
            }
            // values without a name take theirs from the parameter list, in order
            MatchCollection declared = Regex.Matches(values.Count > 1 ? values[1].Value as string ?? "" : "", @"@\w+");
            for (int i = 2; i < values.Count; i++)
                if (values[i].Key.Length == 0)
                    values[i] = new KeyValuePair<string, object>(declared[i - 2].Value, values[i].Value);
            Execute(db, (string)values[0].Value, values.GetRange(Math.Min(2, values.Count), Math.Max(0, values.Count - 2)), w, true);
        }

        private static object ReadValue(byte[] m, ref int o)
        {
            byte type = m[o++];
            if (type == 0x63)  // ntext: max length, collation, then the length and the bytes
            {
                int length = BitConverter.ToInt32(m, o + 9);
                o += 13 + Math.Max(0, length);
                return length < 0 ? (object)DBNull.Value : Encoding.Unicode.GetString(m, o - length, length);
            }
            if (type == 0xE7 || type == 0xA7)  // nvarchar, varchar: max length, collation, then the bytes (in length-prefixed chunks for max)
            {
                Encoding encoding = type == 0xA7 ? Encoding.GetEncoding(1252) : Encoding.Unicode;  // varchar in the collation's code page
                bool max = BitConverter.ToUInt16(m, o) == 0xFFFF;
                o += 7;
                if (!max)
                {
                    int length = BitConverter.ToUInt16(m, o);
                    o += 2;
                    if (length == 0xFFFF) return DBNull.Value;
                    o += length;
                    return encoding.GetString(m, o - length, length);
                }
                long total = BitConverter.ToInt64(m, o);
                o += 8;
                if (total == -1) return DBNull.Value;
                var text = new MemoryStream();
                for (int chunk; (chunk = BitConverter.ToInt32(m, o)) > 0; o += chunk)
                {
                    o += 4;
                    text.Write(m, o, chunk);
                }
                o += 4;
                return encoding.GetString(text.ToArray());
            }
            int size = m[o + 1];
            o += 2;
            int at = o;
            o += size;
            if (size == 0) return DBNull.Value;
            switch (type)
            {
                case 0x26: return size == 1 ? m[at] : size == 2 ? BitConverter.ToInt16(m, at) : size == 4 ? BitConverter.ToInt32(m, at) : (object)BitConverter.ToInt64(m, at);
                case 0x68: return m[at] != 0;
                case 0x6D: return size == 4 ? BitConverter.ToSingle(m, at) : (object)BitConverter.ToDouble(m, at);
                case 0x24:
                    var guid = new byte[16];
                    Array.Copy(m, at, guid, 0, 16);
                    return new Guid(guid);
                case 0x6F:
                    return size == 4
                        ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(m, at)).AddMinutes(BitConverter.ToUInt16(m, at + 2))
                        : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(m, at)).AddTicks(BitConverter.ToUInt32(m, at + 4) * TimeSpan.TicksPerSecond / 300);
                // Parameters of other types, among them decimal and numeric (0x6A, 0x6C), money
                // (0x6E) and the date, time and datetime2 types, are refused here, while SQL
                // Server accepts them.
                default: throw new NotSupportedException("Parameter type 0x" + type.ToString("X2") + " is not supported.");
            }
        }

        private static readonly Regex CreateProcedure = new Regex(@"^\s*CREATE\s+PROC(?:EDURE)?\s+([\w.]+)(.*?)\s+AS\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex ExecProcedure = new Regex(@"^\s*EXEC(?:UTE)?\s+([\w.]+)\s*(.*?)[\s;]*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        /// <summary>
        /// CREATE PROCEDURE keeps the procedure in the database's sql_modules; EXEC runs its body with its parameters bound,
        /// in order, to the arguments (the caller's parameters, quoted strings or other literals).
        /// </summary>
        private static void Execute(SQLiteConnection db, string sql, List<KeyValuePair<string, object>> parameters, BinaryWriter w, bool rpc)
        {
            Match create = CreateProcedure.Match(sql), exec = ExecProcedure.Match(sql);
            if (create.Success)
            {
                using (var save = new SQLiteCommand("INSERT OR REPLACE INTO sql_modules (name, definition) VALUES (@name, @definition)", db))
                {
                    save.Parameters.AddWithValue("@name", create.Groups[1].Value);
                    save.Parameters.AddWithValue("@definition", sql);
                    save.ExecuteNonQuery();
                }
                Done(w, (byte)(rpc ? 0xFE : 0xFD), 0, 0);
                return;
            }
            if (exec.Success)
            {
                using (var find = new SQLiteCommand("SELECT definition FROM sql_modules WHERE name = @name", db))
                {
                    find.Parameters.AddWithValue("@name", exec.Groups[1].Value);
                    create = CreateProcedure.Match(find.ExecuteScalar() as string ?? "");
                }
                if (!create.Success)
                    throw new NotSupportedException("Could not find stored procedure '" + exec.Groups[1].Value + "'.");
                MatchCollection names = Regex.Matches(create.Groups[2].Value, @"@\w+");
                string[] arguments = exec.Groups[2].Value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                var bound = new List<KeyValuePair<string, object>>();
                for (int i = 0; i < names.Count && i < arguments.Length; i++)
                {
                    string argument = arguments[i].Trim();
                    object value = argument.StartsWith("@")
                        ? parameters.Find(p => p.Key.Equals(argument, StringComparison.OrdinalIgnoreCase)).Value
                        : argument.Equals("NULL", StringComparison.OrdinalIgnoreCase) ? DBNull.Value : (object)argument.TrimStart('N').Trim('\'');
                    bound.Add(new KeyValuePair<string, object>(names[i].Value, value));
                }
                sql = create.Groups[3].Value;
                parameters = bound;
            }
            using (var cmd = new SQLiteCommand(sql, db))
            {
                foreach (var parameter in parameters)
                    cmd.Parameters.AddWithValue(parameter.Key, parameter.Value);
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    do
                    {
                        if (reader.FieldCount == 0) continue;
                        Type[] types = Columns(reader, w);
                        long rows = 0;
                        for (; reader.Read(); rows++)
                            Row(reader, types, w);
                        Done(w, (byte)(rpc ? 0xFF : 0xFD), 0x0011, rows);
                    } while (reader.NextResult());
                    if (rpc)
                    {
                        w.Write((byte)0x79);
                        w.Write(0);
                    }
                    Done(w, (byte)(rpc ? 0xFE : 0xFD), (ushort)(reader.RecordsAffected >= 0 ? 0x0010 : 0), Math.Max(0, reader.RecordsAffected));
                }
            }
        }

        private static Type[] Columns(SQLiteDataReader reader, BinaryWriter w)
        {
            var types = new Type[reader.FieldCount];
            w.Write((byte)0x81);
            w.Write((ushort)types.Length);
            for (int i = 0; i < types.Length; i++)
            {
                Type t = types[i] = reader.GetFieldType(i);
                w.Write(0);
                w.Write((ushort)0x0001);  // nullable
                byte size = FixedSize(t);
                if (size == 0)
                {
                    w.Write(t == typeof(byte[]) ? (byte)0xA5 : (byte)0xE7);  // varbinary(max), nvarchar(max)
                    w.Write((ushort)0xFFFF);
                    if (t != typeof(byte[])) w.Write(Collation);
                }
                else
                {
                    w.Write(t == typeof(bool) ? (byte)0x68 : t == typeof(double) ? (byte)0x6D : t == typeof(DateTime) ? (byte)0x6F
                        : t == typeof(Guid) ? (byte)0x24 : t == typeof(decimal) ? (byte)0x6A : (byte)0x26);
                    w.Write(size);
                    if (t == typeof(decimal)) w.Write(new byte[] { 28, DecimalScale });  // precision, scale
                }
                BVarChar(w, reader.GetName(i));
            }
            return types;
        }

        private static byte FixedSize(Type t)
        {
            if (t == typeof(byte) || t == typeof(bool)) return 1;
            if (t == typeof(short)) return 2;
            if (t == typeof(int)) return 4;
            if (t == typeof(long) || t == typeof(double) || t == typeof(DateTime)) return 8;
            if (t == typeof(decimal)) return 13;
            return t == typeof(Guid) ? (byte)16 : (byte)0;
        }

        private static void Row(SQLiteDataReader reader, Type[] types, BinaryWriter w)
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < types.Length; i++)
            {
                Type t = types[i];
                object value = reader.IsDBNull(i) ? null : reader.GetValue(i);
                if (FixedSize(t) == 0)
                {
                    if (value == null)
                    {
                        w.Write(ulong.MaxValue);
                        continue;
                    }
                    byte[] text = t == typeof(byte[]) ? (byte[])value : Encoding.Unicode.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture));
                    w.Write((ulong)text.Length);
                    if (text.Length > 0)
                    {
                        w.Write(text.Length);
                        w.Write(text);
                    }
                    w.Write(0);
                    continue;
                }
                if (value == null)
                {
                    w.Write((byte)0);
                    continue;
                }
                w.Write(FixedSize(t));
                if (t == typeof(Guid)) w.Write(((Guid)value).ToByteArray());
                else if (t == typeof(DateTime))
                {
                    var time = (DateTime)value;
                    w.Write((time.Date - new DateTime(1900, 1, 1)).Days);
                    w.Write((uint)Math.Round(time.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond));
                }
                else if (t == typeof(decimal))
                {
                    int[] bits = decimal.GetBits(decimal.Truncate(Convert.ToDecimal(value) * 10000000000m));
                    w.Write((byte)(bits[3] < 0 ? 0 : 1));
                    w.Write(bits[0]);
                    w.Write(bits[1]);
                    w.Write(bits[2]);
                }
                else if (t == typeof(double)) w.Write(Convert.ToDouble(value));
                else if (t == typeof(bool)) w.Write(Convert.ToBoolean(value));
                else if (t == typeof(byte)) w.Write(Convert.ToByte(value));
                else if (t == typeof(short)) w.Write(Convert.ToInt16(value));
                else if (t == typeof(int)) w.Write(Convert.ToInt32(value));
                else w.Write(Convert.ToInt64(value));
            }
        }

        private static void Error(BinaryWriter w, int number, string message)
        {
            Token(w, 0xAA, b =>
            {
                b.Write(number);
                b.Write((byte)1);
                b.Write((byte)16);
                b.Write((ushort)message.Length);
                b.Write(Encoding.Unicode.GetBytes(message));
                BVarChar(b, "SQLite");
                BVarChar(b, "");
                b.Write(1);
            });
        }

        private static void Done(BinaryWriter w, byte token, ushort status, long rows)
        {
            w.Write(token);
            w.Write(status);
            w.Write((ushort)0);
            w.Write(rows);
        }

        private static void Token(BinaryWriter w, byte token, Action<BinaryWriter> body)
        {
            var data = new MemoryStream();
            body(new BinaryWriter(data));
            w.Write(token);
            w.Write((ushort)data.Length);
            w.Write(data.ToArray());
        }

        private static void BVarChar(BinaryWriter w, string text)
        {
            w.Write((byte)text.Length);
            w.Write(Encoding.Unicode.GetBytes(text));
        }

        /// <summary>One message: the packets up to the one marked end of message, headers left off; null at end of stream.</summary>
        private static byte[] Read(Stream stream, out byte type)
        {
            var message = new MemoryStream();
            var header = new byte[8];
            do
            {
                if (!Fill(stream, header))
                {
                    type = 0;
                    return null;
                }
                var body = new byte[(header[2] << 8 | header[3]) - 8];
                if (!Fill(stream, body))
                {
                    type = 0;
                    return null;
                }
                message.Write(body, 0, body.Length);
            } while ((header[1] & 0x01) == 0);
            type = header[0];
            return message.ToArray();
        }

        private static bool Fill(Stream stream, byte[] buffer)
        {
            for (int n = 0, read; n < buffer.Length; n += read)
                if ((read = stream.Read(buffer, n, buffer.Length - n)) == 0)
                    return false;
            return true;
        }

        /// <summary>A reply (type 4) in packets of at most 4096 bytes.</summary>
        private static void Write(Stream stream, byte[] data)
        {
            int offset = 0;
            byte id = 1;
            do
            {
                // Packets are cut at 4096 bytes whatever packet size the login asked for, and no
                // packet-size ENVCHANGE is sent at login; SQL Server uses the negotiated size.
                int n = Math.Min(4088, data.Length - offset);
                bool last = offset + n == data.Length;
                // The header's SPID bytes are 0 for every connection, where SQL Server puts the
                // session's id.
                stream.Write(new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, id++, 0 }, 0, 8);
                stream.Write(data, offset, n);
                offset += n;
            } while (offset < data.Length);
        }
    }
}
