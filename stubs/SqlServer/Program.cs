// Stand-in for SQL Server, which can't be had here: a small TDS server for Mono's SqlClient and
// LINQ to SQL that runs each statement in SQLite (Mono.Data.Sqlite), rewriting only what SQLite
// does not take. It listens on the port that the web application's ChinookConnectionString names
// and loads the database from a T-SQL script.
// Usage: mono SqlServer.exe <Web.config> <script.sql>
namespace SqlServer
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Xml.Linq;
    using Mono.Data.Sqlite;

    public static class Program
    {
        // Latin1_General_CI_AS
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        // One in-memory database that every connection shares.
        private static SqliteConnection database;

        public static void Main(string[] args)
        {
            string connectionString = XDocument.Load(args[0]).Descendants("add")
                .First(add => (string)add.Attribute("name") == "ChinookConnectionString")
                .Attribute("connectionString").Value;
            string dataSource = new SqlConnectionStringBuilder(connectionString).DataSource;
            int port = int.Parse(dataSource.Substring(dataSource.LastIndexOf(',') + 1));

            // The database lives only in memory and is rebuilt from the script on every run, so
            // writes are lost on restart, unlike SQL Server, which keeps its databases on disk.
            database = new SqliteConnection("Data Source=:memory:");
            database.Open();
            // [dbo].[Invoice] then names a table in the attached database dbo.
            foreach (string sql in new[] { "ATTACH ':memory:' AS dbo", File.ReadAllText(args[1]) })
            {
                using (var command = new SqliteCommand(sql, database))
                {
                    command.ExecuteNonQuery();
                }
            }

            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private static void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                byte type;
                byte[] message;
                while ((message = Receive(stream, out type)) != null)
                {
                    var reply = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
                    switch (type)
                    {
                        case 0x12: // PRELOGIN: ENCRYPTION is not supported
                            // The reply carries only the ENCRYPTION option, answering that
                            // encryption is not supported whatever the client asked, whereas SQL
                            // Server also returns its VERSION option and can encrypt.
                            reply.Write(new byte[] { 0x01, 0x00, 0x06, 0x00, 0x01, 0xFF, 0x02 });
                            break;
                        case 0x10: // LOGIN7
                            // Any LOGIN7 is accepted without being read, so no user, password or
                            // database is checked, unlike SQL Server, which authenticates the
                            // login and can refuse it.
                            Login(reply);
                            break;
                        case 0x01: // SQL batch
                            int headers = BitConverter.ToInt32(message, 0);
                            Execute(reply, Encoding.Unicode.GetString(message, headers, message.Length - headers), new List<SqliteParameter>());
                            break;
                        case 0x03: // RPC
                            Call(reply, message);
                            break;
                        default:
                            // Other packet types, attention among them, get no reply at all,
                            // whereas SQL Server answers an attention with a DONE token that
                            // acknowledges it.
                            continue;
                    }
                    Send(stream, ((MemoryStream)reply.BaseStream).ToArray());
                }
            }
        }

        private static byte[] Receive(Stream stream, out byte type)
        {
            var message = new MemoryStream();
            var header = new byte[8];
            type = 0;
            do
            {
                if (!ReadFully(stream, header))
                {
                    return null;
                }
                var body = new byte[((header[2] << 8) | header[3]) - 8];
                if (!ReadFully(stream, body))
                {
                    return null;
                }
                message.Write(body, 0, body.Length);
            }
            while ((header[1] & 0x01) == 0);
            type = header[0];
            return message.ToArray();
        }

        private static bool ReadFully(Stream stream, byte[] buffer)
        {
            for (int read = 0, count; read < buffer.Length; read += count)
            {
                if ((count = stream.Read(buffer, read, buffer.Length - read)) == 0)
                {
                    return false;
                }
            }
            return true;
        }

        private static void Send(Stream stream, byte[] data)
        {
            int offset = 0;
            byte packet = 1;
            do
            {
                int length = Math.Min(4096 - 8, data.Length - offset);
                byte status = (byte)(offset + length == data.Length ? 0x01 : 0x00);
                stream.Write(new byte[] { 0x04, status, (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0, packet++, 0 }, 0, 8);
                stream.Write(data, offset, length);
                offset += length;
            }
            while (offset < data.Length);
        }

        private static void Login(BinaryWriter reply)
        {
            // ENVCHANGE: the SQL collation
            reply.Write((byte)0xE3);
            reply.Write((short)8);
            reply.Write((byte)7);
            reply.Write((byte)Collation.Length);
            reply.Write(Collation);
            reply.Write((byte)0);
            // LOGINACK: TDS 7.3B, server version 10.50
            string name = "SQL Server stand-in";
            reply.Write((byte)0xAD);
            reply.Write((short)(10 + 2 * name.Length));
            reply.Write((byte)1);
            reply.Write(new byte[] { 0x73, 0x0B, 0x00, 0x03 });
            reply.Write((byte)name.Length);
            reply.Write(name.ToCharArray());
            reply.Write(new byte[] { 10, 50, 0, 0 });
            Done(reply, 0, 0);
        }

        // An RPC of sp_executesql: the statement, the parameters' declarations (both unnamed), then the
        // statement's parameters.
        private static void Call(BinaryWriter reply, byte[] message)
        {
            var request = new BinaryReader(new MemoryStream(message), Encoding.Unicode);
            request.ReadBytes(request.ReadInt32() - 4); // ALL_HEADERS
            // Every RPC is read as sp_executesql: the procedure id is skipped unchecked and the
            // first parameter is taken as the statement, whereas SQL Server runs whichever
            // procedure the request names.
            request.ReadBytes(6); // 0xFFFF, procedure id, option flags
            string sql = null;
            var parameters = new List<SqliteParameter>();
            while (request.BaseStream.Position < message.Length)
            {
                string name = new string(request.ReadChars(request.ReadByte()));
                request.ReadByte(); // status flags
                object value;
                byte type = request.ReadByte();
                if (type == 0xE7) // NVARCHAR
                {
                    request.ReadBytes(2 + Collation.Length);
                    ushort length = request.ReadUInt16();
                    value = length == 0xFFFF ? null : new string(request.ReadChars(length / 2));
                }
                else if (type == 0x26) // INTN
                {
                    request.ReadByte();
                    byte length = request.ReadByte();
                    value = length == 0 ? null : length == 8 ? (object)request.ReadInt64() : request.ReadInt32();
                }
                else
                {
                    throw new NotSupportedException("Parameter type 0x" + type.ToString("X2"));
                }
                if (sql == null)
                {
                    sql = (string)value;
                }
                else if (name.Length > 0)
                {
                    parameters.Add(new SqliteParameter(name, value));
                }
            }
            Execute(reply, sql, parameters);
        }

        private static void Execute(BinaryWriter reply, string sql, List<SqliteParameter> parameters)
        {
            // SQLite has no TOP: SELECT TOP (n) ... becomes SELECT ... LIMIT n.
            Match top = Regex.Match(sql, @"^\s*SELECT TOP \((\d+)\) (.*)$", RegexOptions.Singleline);
            if (top.Success)
            {
                sql = "SELECT " + top.Groups[2].Value + " LIMIT " + top.Groups[1].Value;
            }
            // One lock on one shared connection runs the statements of all clients one at a time,
            // whereas SQL Server runs them concurrently.
            lock (database)
            {
                try
                {
                    using (var command = new SqliteCommand(sql, database))
                    {
                        command.Parameters.AddRange(parameters.ToArray());
                        using (SqliteDataReader reader = command.ExecuteReader())
                        {
                            long rows = reader.RecordsAffected;
                            if (reader.FieldCount > 0)
                            {
                                rows = 0;
                                reply.Write((byte)0x81); // COLMETADATA
                                reply.Write((short)reader.FieldCount);
                                var columns = new Action<SqliteDataReader, int>[reader.FieldCount];
                                var nulls = new byte[reader.FieldCount][];
                                for (int i = 0; i < columns.Length; i++)
                                {
                                    reply.Write(0); // user type
                                    reply.Write((short)0x01); // nullable
                                    columns[i] = Describe(reply, reader.GetDataTypeName(i).ToUpperInvariant(), out nulls[i]);
                                    reply.Write((byte)reader.GetName(i).Length);
                                    reply.Write(reader.GetName(i).ToCharArray());
                                }
                                for (; reader.Read(); rows++)
                                {
                                    reply.Write((byte)0xD1); // ROW
                                    for (int i = 0; i < columns.Length; i++)
                                    {
                                        if (reader.IsDBNull(i))
                                        {
                                            reply.Write(nulls[i]);
                                        }
                                        else
                                        {
                                            columns[i](reader, i);
                                        }
                                    }
                                }
                            }
                            Done(reply, 0x10, Math.Max(rows, 0));
                        }
                    }
                }
                catch (Exception e)
                {
                    reply.BaseStream.SetLength(0);
                    Error(reply, e.Message);
                }
            }
        }

        // Writes the TYPE_INFO of a column of the declared SQLite type, and returns what writes its
        // values that are not NULL; nullValue is what stands for NULL.
        private static Action<SqliteDataReader, int> Describe(BinaryWriter reply, string type, out byte[] nullValue)
        {
            nullValue = new byte[] { 0 };
            Match size = Regex.Match(type, @"\((\d+)(?:,\s*(\d+))?\)");
            if (type.StartsWith("NVARCHAR"))
            {
                reply.Write((byte)0xE7);
                reply.Write((short)(2 * int.Parse(size.Groups[1].Value)));
                reply.Write(Collation);
                nullValue = new byte[] { 0xFF, 0xFF };
                return (reader, i) =>
                {
                    string value = reader.GetString(i);
                    reply.Write((short)(2 * value.Length));
                    reply.Write(value.ToCharArray());
                };
            }
            if (type.StartsWith("DATETIME"))
            {
                reply.Write((byte)0x6F);
                reply.Write((byte)8);
                return (reader, i) =>
                {
                    DateTime value = reader.GetDateTime(i);
                    reply.Write((byte)8);
                    reply.Write((value.Date - new DateTime(1900, 1, 1)).Days);
                    reply.Write((int)(value.TimeOfDay.Ticks * 300 / TimeSpan.TicksPerSecond));
                };
            }
            if (type.StartsWith("DECIMAL") || type.StartsWith("NUMERIC"))
            {
                byte scale = byte.Parse(size.Groups[2].Value);
                reply.Write((byte)0x6A);
                reply.Write((byte)17);
                reply.Write(byte.Parse(size.Groups[1].Value));
                reply.Write(scale);
                return (reader, i) =>
                {
                    decimal value = Convert.ToDecimal(reader.GetValue(i));
                    int[] bits = decimal.GetBits(decimal.Round(Math.Abs(value) * (decimal)Math.Pow(10, scale)));
                    reply.Write((byte)17);
                    reply.Write((byte)(value < 0 ? 0 : 1));
                    reply.Write(bits[0]);
                    reply.Write(bits[1]);
                    reply.Write(bits[2]);
                    reply.Write(0);
                };
            }
            // SQLite gives an expression, such as COUNT(*), no declared type: it comes back as INT.
            if (type.StartsWith("INT") || type == string.Empty)
            {
                reply.Write((byte)0x26);
                reply.Write((byte)4);
                return (reader, i) =>
                {
                    reply.Write((byte)4);
                    reply.Write(Convert.ToInt32(reader.GetValue(i)));
                };
            }
            throw new NotSupportedException("Column type " + type);
        }

        private static void Error(BinaryWriter reply, string message)
        {
            reply.Write((byte)0xAA);
            reply.Write((short)(4 + 1 + 1 + 2 + 2 * message.Length + 1 + 1 + 4));
            // Every failure is sent as error number 50000 with the SQLite message, whereas SQL
            // Server reports the error's own number, severity and line.
            reply.Write(50000); // number
            reply.Write((byte)1); // state
            reply.Write((byte)16); // class
            reply.Write((short)message.Length);
            reply.Write(message.ToCharArray());
            reply.Write((byte)0); // server name
            reply.Write((byte)0); // procedure name
            reply.Write(0); // line number
            Done(reply, 0x02, 0);
        }

        private static void Done(BinaryWriter reply, short status, long rows)
        {
            reply.Write((byte)0xFD);
            reply.Write(status);
            reply.Write((short)0xC1);
            reply.Write(rows);
        }
    }
}
