// Stand-in for a MongoDB server (none can be had here): one client connection, read message by
// message (header, then OP_QUERY or OP_MSG) and answered with OP_REPLY or OP_MSG.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using MongoDB.Bson;
using MongoDB.Bson.IO;
using MongoDB.Bson.Serialization;

namespace MongoServer
{
    internal class Connection
    {
        private const int OpReply = 1;
        private const int OpQuery = 2004;
        private const int OpMsg = 2013;

        private readonly TcpClient client;
        private readonly Commands commands;
        private int nextId;

        public Connection(TcpClient client, Storage storage)
        {
            this.client = client;
            commands = new Commands(storage);
        }

        public void Serve()
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                BinaryReader reader = new BinaryReader(stream);
                try
                {
                    while (true)
                    {
                        int length = reader.ReadInt32();
                        int requestId = reader.ReadInt32();
                        reader.ReadInt32();
                        int opCode = reader.ReadInt32();
                        byte[] body = reader.ReadBytes(length - 16);
                        // Any op code other than OP_QUERY or OP_MSG ends the connection without a
                        // reply, while a real server also decompresses and answers OP_COMPRESSED
                        // messages.
                        byte[] reply = opCode == OpQuery ? Query(body, requestId) : opCode == OpMsg ? Message(body, requestId) : null;
                        if (reply == null)
                            return;
                        stream.Write(reply, 0, reply.Length);
                    }
                }
                catch (EndOfStreamException)
                {
                }
                catch (IOException)
                {
                }
            }
        }

        /// <summary>
        /// The legacy query the driver opens a connection with: a command on db.$cmd.
        /// </summary>
        private byte[] Query(byte[] body, int requestId)
        {
            using (BinaryReader reader = new BinaryReader(new MemoryStream(body)))
            {
                reader.ReadInt32();
                string collection = CString(reader);
                reader.ReadInt32();
                reader.ReadInt32();
                BsonDocument command = ReadDocument(reader);
                if (command.Contains("$query"))
                    command = command["$query"].AsBsonDocument;
                string database = collection.Substring(0, collection.IndexOf('.'));
                BsonDocument answer = commands.Run(database, command, new List<BsonDocument>());
                byte[] document = answer.ToBson();
                MemoryStream reply = new MemoryStream();
                BinaryWriter writer = new BinaryWriter(reply);
                writer.Write(16 + 20 + document.Length);
                writer.Write(++nextId);
                writer.Write(requestId);
                writer.Write(OpReply);
                writer.Write(0);
                writer.Write(0L);
                writer.Write(0);
                writer.Write(1);
                writer.Write(document);
                return reply.ToArray();
            }
        }

        /// <summary>
        /// A command: the body section, and documents sent in sequence sections.
        /// </summary>
        private byte[] Message(byte[] body, int requestId)
        {
            BsonDocument command = null;
            List<BsonDocument> sequence = new List<BsonDocument>();
            using (BinaryReader reader = new BinaryReader(new MemoryStream(body)))
            {
                // Only flag bit 0 (checksumPresent) is looked at. The trailing four-byte checksum
                // is skipped without being verified, and a reply is sent even when the moreToCome
                // bit is set. A real server checks the checksum and sends no reply to such a
                // request.
                uint flags = reader.ReadUInt32();
                long end = body.Length - ((flags & 1) != 0 ? 4 : 0);
                while (reader.BaseStream.Position < end)
                {
                    byte kind = reader.ReadByte();
                    if (kind == 0)
                        command = ReadDocument(reader);
                    else
                    {
                        long sectionEnd = reader.BaseStream.Position + reader.ReadInt32();
                        CString(reader);
                        while (reader.BaseStream.Position < sectionEnd)
                            sequence.Add(ReadDocument(reader));
                    }
                }
            }
            BsonDocument answer = commands.Run(command.GetValue("$db", "admin").AsString, command, sequence);
            byte[] document = answer.ToBson();
            MemoryStream reply = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(reply);
            writer.Write(16 + 5 + document.Length);
            writer.Write(++nextId);
            writer.Write(requestId);
            writer.Write(OpMsg);
            writer.Write(0u);
            writer.Write((byte)0);
            writer.Write(document);
            return reply.ToArray();
        }

        private static BsonDocument ReadDocument(BinaryReader reader)
        {
            int length = reader.ReadInt32();
            byte[] bytes = new byte[length];
            BitConverter.GetBytes(length).CopyTo(bytes, 0);
            reader.Read(bytes, 4, length - 4);
            return BsonSerializer.Deserialize<BsonDocument>(bytes);
        }

        private static string CString(BinaryReader reader)
        {
            List<byte> bytes = new List<byte>();
            byte b;
            while ((b = reader.ReadByte()) != 0)
                bytes.Add(b);
            return Encoding.UTF8.GetString(bytes.ToArray());
        }
    }
}
