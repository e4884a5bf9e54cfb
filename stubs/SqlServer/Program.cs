// Stand-in for Microsoft SQL Server, for local runs and tests only (SQL Server cannot run here).
// A small TDS server on 127.0.0.1 that speaks the part of the protocol Mono's SqlClient uses for
// BoardDAO's calls: prelogin (no encryption), login, and RPC calls of stored procedures. Each call is
// handed on to the MariaDB procedure of the same name through MySqlConnector, which does the work;
// result sets, affected-row counts and errors are translated back into TDS tokens.
// Usage: SqlServer [port] [MariaDB connection string]
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Text;
using MySqlConnector;

Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
int port = args.Length > 0 ? int.Parse(args[0]) : 1433;
string mariaDb = args.Length > 1 ? args[1] : "Server=127.0.0.1;User ID=board;Password=board;Database=DallaLia";
var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}");
while (true)
{
    var client = await listener.AcceptTcpClientAsync();
    _ = Task.Run(() => new TdsSession(client, mariaDb).Serve());
}

class TdsSession(TcpClient client, string mariaDb)
{
    // Korean_Wansung (LCID 0x0412): VarChar and Text values arrive in code page 949.
    static readonly byte[] Collation = { 0x12, 0x04, 0xD0, 0x00, 0x00 };
    static readonly Encoding Korean = Encoding.GetEncoding(949);
    readonly NetworkStream stream = client.GetStream();

    public void Serve()
    {
        using var db = new MySqlConnection(mariaDb);
        try
        {
            for (var message = new MemoryStream(); ; message.SetLength(0))
            {
                byte type = ReadMessage(message);
                var reply = new BinaryWriter(new MemoryStream());
                // Every message other than prelogin and login is parsed as an RPC call, so a SQL
                // batch sent as text is misread here, where SQL Server would run it.
                if (type == 0x12)
                    reply.Write(new byte[] { 0x01, 0x00, 0x06, 0x00, 0x01, 0xFF, 0x02 }); // ENCRYPTION: not supported
                else if (type == 0x10)
                    Login(reply);
                else
                    Rpc(new BinaryReader(new MemoryStream(message.ToArray())), reply, db);
                WriteMessage(((MemoryStream)reply.BaseStream).ToArray());
            }
        }
        catch (EndOfStreamException) { }
        catch (IOException) { }
        finally { client.Close(); }
    }

    byte ReadMessage(MemoryStream message)
    {
        var header = new byte[8];
        while (true)
        {
            stream.ReadExactly(header);
            var payload = new byte[(header[2] << 8 | header[3]) - 8];
            stream.ReadExactly(payload);
            message.Write(payload);
            if ((header[1] & 0x01) != 0) return header[0];
        }
    }

    void WriteMessage(byte[] body)
    {
        const int chunk = 4088;
        byte packetID = 1;
        int offset = 0;
        do
        {
            int length = Math.Min(chunk, body.Length - offset);
            bool last = offset + length == body.Length;
            stream.Write(new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0, packetID++, 0 });
            stream.Write(body, offset, length);
            offset += length;
        } while (offset < body.Length);
    }

    /// <summary>
    /// The login message is never parsed, so any user name and password are accepted, unlike SQL
    /// Server, which checks them and refuses a failed login.
    /// </summary>
    static void Login(BinaryWriter w)
    {
        Token(w, 0xE3, t => { t.Write((byte)7); t.Write((byte)5); t.Write(Collation); t.Write((byte)0); });
        Token(w, 0xAD, t =>
        {
            t.Write((byte)1);
            t.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            WriteName(t, "SQL Server stand-in");
            t.Write(new byte[] { 1, 0, 0, 0 });
        });
        Done(w, 0xFD, 0, 0);
    }

    static void Rpc(BinaryReader r, BinaryWriter w, MySqlConnection db)
    {
        try
        {
            r.ReadBytes(r.ReadInt32() - 4); // ALL_HEADERS
            // The procedure is taken by name only, while SQL Server also accepts a call by
            // procedure ID.
            var command = new MySqlCommand(Utf16(r, r.ReadUInt16()), db) { CommandType = CommandType.StoredProcedure };
            r.ReadUInt16(); // option flags
            while (r.BaseStream.Position < r.BaseStream.Length)
            {
                string name = Utf16(r, r.ReadByte());
                r.ReadByte(); // status
                command.Parameters.AddWithValue(name, ReadValue(r));
            }
            if (db.State != ConnectionState.Open) db.Open();
            using var reader = command.ExecuteReader();
            do
            {
                if (reader.FieldCount > 0) WriteResultSet(w, reader);
            } while (reader.NextResult());
            reader.Close();
            int count = reader.RecordsAffected;
            Done(w, 0xFE, (ushort)(count >= 0 ? 0x0010 : 0), Math.Max(count, 0));
        }
        catch (Exception e) when (e is MySqlException || e is NotSupportedException)
        {
            Token(w, 0xAA, t =>
            {
                // MariaDB error numbers reach the client unchanged and the severity is always 16,
                // so neither matches what SQL Server would report for the same fault.
                t.Write(e is MySqlException m ? m.Number : 50000);
                t.Write((byte)1);
                t.Write((byte)16);
                t.Write((ushort)e.Message.Length);
                t.Write(Encoding.Unicode.GetBytes(e.Message));
                WriteName(t, "stand-in");
                WriteName(t, "");
                t.Write(1);
            });
            Done(w, 0xFE, 0x0002, 0);
        }
    }

    /// <summary>
    /// Only int, varchar and text parameters are read, and text is always decoded as code page 949
    /// whatever collation the client sends, whereas SQL Server takes every parameter type and uses
    /// the sent collation.
    /// </summary>
    static object ReadValue(BinaryReader r)
    {
        switch (r.ReadByte())
        {
            case 0x26: // INTN
                r.ReadByte();
                int size = r.ReadByte();
                return size == 0 ? DBNull.Value : size == 4 ? r.ReadInt32() : size == 8 ? r.ReadInt64() : throw new NotSupportedException("INTN size " + size);
            case 0xA7: // VarChar
                r.ReadBytes(7);
                ushort length = r.ReadUInt16();
                return length == 0xFFFF ? DBNull.Value : Korean.GetString(r.ReadBytes(length));
            case 0x23: // Text
                r.ReadBytes(9);
                int textLength = r.ReadInt32();
                return textLength == -1 ? DBNull.Value : Korean.GetString(r.ReadBytes(textLength));
            case var type:
                throw new NotSupportedException($"parameter type 0x{type:X2}");
        }
    }

    // INT as INTN(4), BIGINT as INTN(8), everything else as NVARCHAR(max) text.
    static void WriteResultSet(BinaryWriter w, MySqlDataReader reader)
    {
        var sizes = new byte[reader.FieldCount];
        w.Write((byte)0x81);
        w.Write((ushort)sizes.Length);
        for (int i = 0; i < sizes.Length; i++)
        {
            Type type = reader.GetFieldType(i);
            sizes[i] = (byte)(type == typeof(int) ? 4 : type == typeof(long) ? 8 : 0);
            w.Write(0u);
            w.Write((ushort)0x0009);
            if (sizes[i] > 0) { w.Write((byte)0x26); w.Write(sizes[i]); }
            else { w.Write((byte)0xE7); w.Write((ushort)0xFFFF); w.Write(Collation); }
            WriteName(w, reader.GetName(i));
        }
        while (reader.Read())
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < sizes.Length; i++)
            {
                if (reader.IsDBNull(i))
                {
                    if (sizes[i] > 0) w.Write((byte)0); else w.Write(ulong.MaxValue);
                }
                else if (sizes[i] > 0)
                {
                    w.Write(sizes[i]);
                    if (sizes[i] == 4) w.Write(reader.GetInt32(i)); else w.Write(reader.GetInt64(i));
                }
                else
                {
                    byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(reader.GetValue(i)));
                    w.Write((ulong)text.Length);
                    if (text.Length > 0) { w.Write(text.Length); w.Write(text); }
                    w.Write(0);
                }
            }
        }
        Done(w, 0xFF, 0x0001, 0);
    }

    static void Done(BinaryWriter w, byte token, ushort status, long count)
    {
        w.Write(token);
        w.Write(status);
        w.Write((ushort)0);
        w.Write(count);
    }

    static void Token(BinaryWriter w, byte token, Action<BinaryWriter> body)
    {
        var t = new BinaryWriter(new MemoryStream());
        body(t);
        byte[] bytes = ((MemoryStream)t.BaseStream).ToArray();
        w.Write(token);
        w.Write((ushort)bytes.Length);
        w.Write(bytes);
    }

    static void WriteName(BinaryWriter w, string name)
    {
        w.Write((byte)name.Length);
        w.Write(Encoding.Unicode.GetBytes(name));
    }

    static string Utf16(BinaryReader r, int chars) => Encoding.Unicode.GetString(r.ReadBytes(chars * 2));
}
