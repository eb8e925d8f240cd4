// Stand-in for Microsoft SQL Server, which no registry serves: a TDS 7.4 front end on loopback that
// hands the SQL it is sent to a real database running here, PostgreSQL, through Npgsql. It speaks as
// much TDS as the parts' SqlClient calls need: PRELOGIN (no encryption), LOGIN7 (the SQL login and
// database are passed on to PostgreSQL, so a wrong password is refused there), SQLBatch (each result
// set as COLMETADATA + ROWs + DONE, errors as ERROR tokens) and RPC (a stored procedure call runs the
// same-named PostgreSQL function; a function returning JSON objects gives their fields as columns).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Npgsql;

namespace StandIns
{
    public class SqlServerStandIn : TcpStandIn
    {
        /// <summary>
        /// Replies are cut into packets of this fixed size, and the packet size a client asks for
        /// in LOGIN7 is ignored; SQL Server agrees on the client's size.
        /// </summary>
        const int PacketSize = 4096;
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };   // Latin1_General_CI_AS
        static readonly Encoding Latin1 = Encoding.GetEncoding("ISO-8859-1");

        readonly string pgHost;
        readonly int pgPort;

        public SqlServerStandIn(string pgHost = "127.0.0.1", int pgPort = 5432)
        {
            this.pgHost = pgHost;
            this.pgPort = pgPort;
        }

        /// <summary>The Servername (Data Source) a client uses: host,port.</summary>
        public string DataSource { get { return "127.0.0.1," + Port; } }

        public SqlServerStandIn Start(int port)
        {
            Listen(port);
            return this;
        }

        #region Packets
        static byte[] ReadMessage(Stream stream, out byte type)
        {
            type = 0;
            var message = new MemoryStream();
            var header = new byte[8];
            while (true)
            {
                if (!ReadExactly(stream, header, 8))
                    return null;
                type = header[0];
                var payload = new byte[((header[2] << 8) | header[3]) - 8];
                if (!ReadExactly(stream, payload, payload.Length))
                    return null;
                message.Write(payload, 0, payload.Length);
                if ((header[1] & 0x01) != 0)
                    return message.ToArray();
            }
        }

        static bool ReadExactly(Stream stream, byte[] buffer, int count)
        {
            for (int read = 0; read < count; )
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0)
                    return false;
                read += n;
            }
            return true;
        }

        static void Send(Stream stream, byte type, byte[] data)
        {
            byte packetId = 1;
            int offset = 0;
            do
            {
                int size = Math.Min(PacketSize - 8, data.Length - offset);
                bool last = offset + size >= data.Length;
                var packet = new byte[size + 8];
                packet[0] = type;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)((size + 8) >> 8);
                packet[3] = (byte)(size + 8);
                // Every packet names session 55 (0x0037) as its SPID, where SQL Server puts the
                // connection's own session id.
                packet[5] = 0x37;
                packet[6] = packetId++;
                Array.Copy(data, offset, packet, 8, size);
                stream.Write(packet, 0, packet.Length);
                offset += size;
            }
            while (offset < data.Length);
        }
        #endregion

        /// <summary>Writes TDS tokens.</summary>
        class Tokens : BinaryWriter
        {
            public Tokens() : base(new MemoryStream(), Encoding.Unicode) { }

            public byte[] ToArray() { return ((MemoryStream)BaseStream).ToArray(); }

            public void BVarChar(string s) { Write((byte)s.Length); Write(Encoding.Unicode.GetBytes(s)); }

            public void UsVarChar(string s) { Write((ushort)s.Length); Write(Encoding.Unicode.GetBytes(s)); }

            /// <summary>A token whose body is prefixed with its 2-byte length.</summary>
            public void Token(byte token, Action<Tokens> body)
            {
                var inner = new Tokens();
                body(inner);
                byte[] bytes = inner.ToArray();
                Write(token);
                Write((ushort)bytes.Length);
                Write(bytes);
            }

            public void Done(byte token, ushort status, long count)
            {
                Write(token);
                Write(status);
                Write((ushort)0xC1);
                Write(count);
            }

            public void Error(int number, byte severity, string message)
            {
                Token(0xAA, t =>
                {
                    t.Write(number);
                    t.Write((byte)1);
                    t.Write(severity);
                    t.UsVarChar(message);
                    t.BVarChar("TDS stand-in");
                    t.BVarChar("");
                    t.Write(1);
                });
            }
        }

        protected override void Serve(TcpClient client)
        {
            NpgsqlConnection pg = null;
            try
            {
                NetworkStream stream = client.GetStream();
                while (true)
                {
                    byte type;
                    byte[] message = ReadMessage(stream, out type);
                    if (message == null)
                        return;
                    switch (type)
                    {
                        case 0x12:
                            Send(stream, 0x04, PreLogin());
                            break;
                        case 0x10:
                            Tokens login = Login(message, out pg);
                            Send(stream, 0x04, login.ToArray());
                            if (pg == null)
                                return;
                            break;
                        case 0x01:
                            // The batch text goes to PostgreSQL unchanged, so T-SQL that
                            // PostgreSQL lacks, such as TOP or [bracketed] names, fails there.
                            Send(stream, 0x04, Batch(pg, Encoding.Unicode.GetString(message, AllHeaders(message), message.Length - AllHeaders(message))).ToArray());
                            break;
                        case 0x03:
                            Send(stream, 0x04, Rpc(pg, message).ToArray());
                            break;
                        default:
                            var done = new Tokens();
                            // An attention packet (0x06) gets DONE with the attention bit 0x0020;
                            // any other unhandled type gets a plain empty DONE.
                            done.Done(0xFD, (ushort)(type == 0x06 ? 0x0020 : 0x0000), 0);
                            Send(stream, 0x04, done.ToArray());
                            break;
                    }
                }
            }
            finally
            {
                if (pg != null)
                    pg.Dispose();
            }
        }

        static int AllHeaders(byte[] message)
        {
            return BitConverter.ToInt32(message, 0);
        }

        /// <summary>The PRELOGIN answer: version, no encryption, no instance, no MARS.</summary>
        static byte[] PreLogin()
        {
            // Encryption is always answered 0x02 (not supported), whatever the client requests;
            // SQL Server can offer TLS at this step.
            byte[][] options = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0x00 }, new byte[0], new byte[] { 0x00 } };
            var t = new Tokens();
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                t.Write((byte)i);
                t.Write((byte)(offset >> 8)); t.Write((byte)offset);
                t.Write((byte)(options[i].Length >> 8)); t.Write((byte)options[i].Length);
                offset += options[i].Length;
            }
            t.Write((byte)0xFF);
            foreach (byte[] option in options)
                t.Write(option);
            return t.ToArray();
        }

        /// <summary>LOGIN7: opens the PostgreSQL connection with the login's user, password and database.</summary>
        Tokens Login(byte[] m, out NpgsqlConnection pg)
        {
            Func<int, byte[]> field = at => m.Skip(BitConverter.ToUInt16(m, at)).Take(BitConverter.ToUInt16(m, at + 2) * 2).ToArray();
            string user = Encoding.Unicode.GetString(field(40));
            // the password is sent with each byte's nibbles swapped and XORed with 0xA5
            string password = Encoding.Unicode.GetString(field(44).Select(b => { b ^= 0xA5; return (byte)((b << 4) | (b >> 4)); }).ToArray());
            string database = Encoding.Unicode.GetString(field(68));
            var t = new Tokens();
            var builder = new NpgsqlConnectionStringBuilder { Host = pgHost, Port = pgPort, Username = user, Password = password, Database = database, Pooling = false };
            pg = new NpgsqlConnection(builder.ConnectionString);
            try
            {
                pg.Open();
            }
            catch (Exception ex)
            {
                pg.Dispose();
                pg = null;
                // Unlike SQL Server, whose 18456 message gives no reason, this text has
                // PostgreSQL's reason for refusing appended.
                t.Error(18456, 14, "Login failed for user '" + user + "'. " + ex.Message);
                t.Done(0xFD, 0x0002, 0);
                return t;
            }
            // Only database, collation and packet-size changes are sent; SQL Server also sends a
            // language change and informational messages after login.
            t.Token(0xE3, e => { e.Write((byte)1); e.BVarChar(database); e.BVarChar("master"); });
            t.Token(0xE3, e => { e.Write((byte)7); e.Write((byte)Collation.Length); e.Write(Collation); e.Write((byte)0); });
            t.Token(0xE3, e => { e.Write((byte)4); e.BVarChar(PacketSize.ToString()); e.BVarChar(PacketSize.ToString()); });
            t.Token(0xAD, a =>
            {
                a.Write((byte)1);
                a.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
                a.BVarChar("TDS stand-in");
                a.Write(new byte[] { 15, 0, 0x07, 0xD0 });
            });
            t.Done(0xFD, 0x0000, 0);
            return t;
        }

        static int ErrorNumber(PostgresException ex)
        {
            switch (ex.SqlState)
            {
                case "42P01": return 208;    // invalid object name
                case "42703": return 207;    // invalid column name
                case "42601": return 102;    // incorrect syntax
                case "23505": return 2627;   // unique key violation
                case "22P02": return 245;    // conversion failed
                case "42883": return 2812;   // could not find stored procedure
                // Any other SQLSTATE becomes 50000, the number SQL Server gives user-raised
                // messages, not the specific number SQL Server would report.
                default: return 50000;
            }
        }

        /// <summary>SQLBatch: runs the text on PostgreSQL and answers each result set.</summary>
        static Tokens Batch(NpgsqlConnection pg, string sql)
        {
            var t = new Tokens();
            try
            {
                using (var command = new NpgsqlCommand(sql, pg))
                using (NpgsqlDataReader reader = command.ExecuteReader())
                {
                    do
                    {
                        if (reader.FieldCount > 0)
                        {
                            List<object[]> rows = ReadRows(reader);
                            ResultSet(t, Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToArray(),
                                Enumerable.Range(0, reader.FieldCount).Select(reader.GetFieldType).ToArray(), rows);
                            t.Done(0xFD, 0x0011, rows.Count);
                        }
                    }
                    while (reader.NextResult());
                    t.Done(0xFD, (ushort)(reader.RecordsAffected >= 0 ? 0x0010 : 0x0000), Math.Max(reader.RecordsAffected, 0));
                }
            }
            catch (PostgresException ex)
            {
                t.Error(ErrorNumber(ex), 16, ex.MessageText);
                t.Done(0xFD, 0x0002, 0);
            }
            return t;
        }

        static List<object[]> ReadRows(NpgsqlDataReader reader)
        {
            var rows = new List<object[]>();
            while (reader.Read())
            {
                var row = new object[reader.FieldCount];
                reader.GetValues(row);
                rows.Add(row);
            }
            return rows;
        }

        /// <summary>RPC: runs the stored procedure as the same-named PostgreSQL function.</summary>
        static Tokens Rpc(NpgsqlConnection pg, byte[] m)
        {
            int pos = AllHeaders(m);
            int nameLength = BitConverter.ToUInt16(m, pos);
            // A call by procedure id (0xFFFF), which SqlClient uses for sp_executesql, yields an
            // empty name here and ends in error 2812, where SQL Server runs the built-in
            // procedure.
            string name = nameLength == 0xFFFF ? "" : Encoding.Unicode.GetString(m, pos + 2, nameLength * 2);
            pos += 2 + (nameLength == 0xFFFF ? 2 : nameLength * 2) + 2;
            var values = new List<object>();
            while (pos < m.Length)
            {
                // Parameter names are skipped and the values passed by position; SQL Server binds
                // named parameters by name.
                pos += 1 + m[pos] * 2 + 1;   // name, status
                values.Add(ReadParameter(m, ref pos));
            }
            var t = new Tokens();
            name = name.Replace("[", "").Replace("]", "");
            // Brackets and schema are dropped and the name lower-cased, so [dbo].[GetOrder] and
            // sales.getorder both call the function getorder.
            name = name.Substring(name.LastIndexOf('.') + 1).ToLowerInvariant();
            if (!Regex.IsMatch(name, "^[a-z_][a-z0-9_]*$"))
            {
                t.Error(2812, 16, "Could not find stored procedure '" + name + "'.");
                t.Done(0xFE, 0x0002, 0);
                return t;
            }
            try
            {
                using (var command = new NpgsqlCommand("SELECT * FROM " + name + "(" + string.Join(", ", values.Select((v, i) => "@p" + i)) + ")", pg))
                {
                    for (int i = 0; i < values.Count; i++)
                        command.Parameters.AddWithValue("p" + i, values[i]);
                    using (NpgsqlDataReader reader = command.ExecuteReader())
                    {
                        string[] names = Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToArray();
                        Type[] types = Enumerable.Range(0, reader.FieldCount).Select(reader.GetFieldType).ToArray();
                        // A single json or jsonb column is spread into one column per field, which
                        // SQL Server has no counterpart for.
                        bool json = reader.FieldCount == 1 && (reader.GetDataTypeName(0) == "json" || reader.GetDataTypeName(0) == "jsonb");
                        List<object[]> rows = ReadRows(reader);
                        if (json)
                            FromJson(rows, out names, out types);
                        ResultSet(t, names, types, rows);
                        t.Done(0xFF, 0x0011, rows.Count);
                    }
                }
            }
            catch (PostgresException ex)
            {
                t.Error(ErrorNumber(ex), 16, ex.MessageText);
                t.Done(0xFE, 0x0002, 0);
                return t;
            }
            // The return status is always 0 and no output parameter values are sent back, whatever
            // the function did.
            t.Write((byte)0x79);
            t.Write(0);
            t.Done(0xFE, 0x0000, 0);
            return t;
        }

        static object ReadParameter(byte[] m, ref int pos)
        {
            byte type = m[pos++];
            switch (type)
            {
                case 0x26:   // INTN
                    pos++;
                    int length = m[pos++];
                    long value = length == 0 ? 0 : length == 1 ? m[pos] : length == 2 ? BitConverter.ToInt16(m, pos) : length == 4 ? BitConverter.ToInt32(m, pos) : BitConverter.ToInt64(m, pos);
                    pos += length;
                    return length == 0 ? (object)DBNull.Value : value;
                case 0xA7:   // BIGVARCHAR
                case 0xE7:   // NVARCHAR
                    bool plp = BitConverter.ToUInt16(m, pos) == 0xFFFF;
                    pos += 2 + 5;
                    byte[] bytes;
                    if (plp)
                    {
                        long total = BitConverter.ToInt64(m, pos);
                        pos += 8;
                        if (total == -1)
                            return DBNull.Value;
                        var data = new MemoryStream();
                        for (int chunk; (chunk = BitConverter.ToInt32(m, pos)) != 0; pos += chunk)
                        {
                            pos += 4;
                            data.Write(m, pos, chunk);
                        }
                        pos += 4;
                        bytes = data.ToArray();
                    }
                    else
                    {
                        int size = BitConverter.ToUInt16(m, pos);
                        pos += 2;
                        if (size == 0xFFFF)
                            return DBNull.Value;
                        bytes = m.Skip(pos).Take(size).ToArray();
                        pos += size;
                    }
                    return type == 0xE7 ? Encoding.Unicode.GetString(bytes) : Latin1.GetString(bytes);
                default:
                    // Only INTN, BIGVARCHAR and NVARCHAR parameters are read; SQL Server accepts
                    // every type, but any other type throws here.
                    throw new NotSupportedException("Parameter type 0x" + type.ToString("X2"));
            }
        }

        /// <summary>Rows of JSON objects become columns named after their fields.</summary>
        static void FromJson(List<object[]> rows, out string[] names, out Type[] types)
        {
            var objects = rows.Select(r => r[0] is DBNull ? new JObject() : JObject.Parse((string)r[0])).ToList();
            names = objects.SelectMany(o => o.Properties().Select(p => p.Name)).Distinct().ToArray();
            var columns = names;
            rows.Clear();
            foreach (JObject o in objects)
                rows.Add(columns.Select(n =>
                {
                    JToken v = o[n];
                    return v == null || v.Type == JTokenType.Null ? DBNull.Value
                        : v.Type == JTokenType.Integer ? (long)v : v.Type == JTokenType.Float ? (decimal)v : v.Type == JTokenType.Boolean ? (object)(bool)v : v.ToString();
                }).ToArray());
            types = Enumerable.Range(0, names.Length).Select(i =>
            {
                var kinds = rows.Select(r => r[i]).Where(v => !(v is DBNull)).Select(v => v.GetType()).Distinct().ToList();
                return kinds.Count == 1 ? kinds[0] : typeof(string);
            }).ToArray();
            foreach (object[] row in rows)
                for (int i = 0; i < row.Length; i++)
                    if (!(row[i] is DBNull) && row[i].GetType() != types[i])
                        row[i] = Convert.ToString(row[i], System.Globalization.CultureInfo.InvariantCulture);
        }

        #region Result sets
        static int Scale(decimal d)
        {
            return (decimal.GetBits(d)[3] >> 16) & 0xFF;
        }

        /// <summary>COLMETADATA and the ROWs of one result set.</summary>
        static void ResultSet(Tokens t, string[] names, Type[] types, List<object[]> rows)
        {
            var scales = new int[types.Length];
            for (int i = 0; i < types.Length; i++)
                if (types[i] == typeof(decimal))
                    scales[i] = rows.Select(r => r[i]).OfType<decimal>().Select(Scale).DefaultIfEmpty(0).Max();
            // Column types come from the .NET values: integers as INTN, floating values as 8-byte
            // FLTN, decimals with precision 38 and the largest scale in the data, everything else
            // as nvarchar(max); SQL Server sends the declared types.
            t.Write((byte)0x81);
            t.Write((ushort)types.Length);
            for (int i = 0; i < types.Length; i++)
            {
                t.Write(0);                 // user type
                t.Write((ushort)0x0001);    // nullable
                Type type = types[i];
                if (type == typeof(short) || type == typeof(int) || type == typeof(long))
                    t.Write(new byte[] { 0x26, (byte)(type == typeof(short) ? 2 : type == typeof(int) ? 4 : 8) });
                else if (type == typeof(double) || type == typeof(float))
                    t.Write(new byte[] { 0x6D, 8 });
                else if (type == typeof(decimal))
                    t.Write(new byte[] { 0x6A, 17, 38, (byte)scales[i] });
                else if (type == typeof(DateTime))
                    t.Write(new byte[] { 0x6F, 8 });
                else if (type == typeof(bool))
                    t.Write(new byte[] { 0x68, 1 });
                else
                {
                    t.Write((byte)0xE7);
                    t.Write((ushort)0xFFFF);
                    t.Write(Collation);
                }
                t.BVarChar(names[i]);
            }
            foreach (object[] row in rows)
            {
                t.Write((byte)0xD1);
                for (int i = 0; i < types.Length; i++)
                    Value(t, types[i], scales[i], row[i]);
            }
        }

        static void Value(Tokens t, Type type, int scale, object value)
        {
            bool isNull = value == null || value is DBNull;
            if (type == typeof(short) || type == typeof(int) || type == typeof(long))
            {
                int size = type == typeof(short) ? 2 : type == typeof(int) ? 4 : 8;
                t.Write((byte)(isNull ? 0 : size));
                if (!isNull)
                    t.Write(BitConverter.GetBytes(Convert.ToInt64(value)).Take(size).ToArray());
            }
            else if (type == typeof(double) || type == typeof(float))
            {
                t.Write((byte)(isNull ? 0 : 8));
                if (!isNull)
                    t.Write(Convert.ToDouble(value));
            }
            else if (type == typeof(decimal))
            {
                t.Write((byte)(isNull ? 0 : 17));
                if (!isNull)
                {
                    decimal d = Math.Round((decimal)value, scale);
                    int[] bits = decimal.GetBits(d);
                    // the unscaled integer at the column's scale
                    decimal unscaled = new decimal(bits[0], bits[1], bits[2], false, 0);
                    for (int s = Scale(d); s < scale; s++)
                        unscaled *= 10;
                    bits = decimal.GetBits(unscaled);
                    t.Write((byte)(d < 0 ? 0 : 1));
                    t.Write(bits[0]); t.Write(bits[1]); t.Write(bits[2]); t.Write(0);
                }
            }
            else if (type == typeof(DateTime))
            {
                t.Write((byte)(isNull ? 0 : 8));
                if (!isNull)
                {
                    var dt = (DateTime)value;
                    t.Write((dt.Date - new DateTime(1900, 1, 1)).Days);
                    t.Write((uint)Math.Round(dt.TimeOfDay.TotalMilliseconds * 0.3));
                }
            }
            else if (type == typeof(bool))
            {
                t.Write((byte)(isNull ? 0 : 1));
                if (!isNull)
                    t.Write((bool)value);
            }
            else if (isNull)
                t.Write(ulong.MaxValue);
            else
            {
                byte[] bytes = Encoding.Unicode.GetBytes(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
                t.Write((long)bytes.Length);
                if (bytes.Length > 0)
                {
                    t.Write(bytes.Length);
                    t.Write(bytes);
                }
                t.Write(0);
            }
        }
        #endregion
    }
}
