// Stand-in for the visualization host's binary configuration streams (IBinaryReader2 and
// IBinaryWriter over a file or memory stream).
using System.IO;
using System.Text;
using ElleLix.Visualization.GraphicLibraryPublic;

namespace Host
{
    public sealed class ClientBinaryReader : IBinaryReader2
    {
        private readonly BinaryReader m_reader;

        public ClientBinaryReader(Stream stream)
        {
            m_reader = new BinaryReader(stream, Encoding.UTF8);
        }

        public bool ReadBoolean() => m_reader.ReadBoolean();
        public byte ReadByte() => m_reader.ReadByte();
        public byte[] ReadBytes(int count) => m_reader.ReadBytes(count);
        public short ReadInt16() => m_reader.ReadInt16();
        public int ReadInt32() => m_reader.ReadInt32();
        public long ReadInt64() => m_reader.ReadInt64();
        public uint ReadUInt32() => m_reader.ReadUInt32();
        public float ReadSingle() => m_reader.ReadSingle();
        public double ReadDouble() => m_reader.ReadDouble();
        public decimal ReadDecimal() => m_reader.ReadDecimal();
        public string ReadString() => m_reader.ReadString();
        public long GetCurrentStreamPosition() => m_reader.BaseStream.Position;
        public void SeekStream(long position) => m_reader.BaseStream.Position = position;
    }

    public sealed class ClientBinaryWriter : IBinaryWriter
    {
        private readonly BinaryWriter m_writer;

        public ClientBinaryWriter(Stream stream)
        {
            m_writer = new BinaryWriter(stream, Encoding.UTF8);
        }

        public void Write(bool value) => m_writer.Write(value);
        public void Write(byte value) => m_writer.Write(value);
        public void Write(byte[] value) => m_writer.Write(value);
        public void Write(short value) => m_writer.Write(value);
        public void Write(int value) => m_writer.Write(value);
        public void Write(long value) => m_writer.Write(value);
        public void Write(uint value) => m_writer.Write(value);
        public void Write(float value) => m_writer.Write(value);
        public void Write(double value) => m_writer.Write(value);
        public void Write(decimal value) => m_writer.Write(value);
        /// <summary>
        /// A null string is written as an empty one here; BinaryWriter.Write(string) alone throws
        /// ArgumentNullException on null.
        /// </summary>
        public void Write(string value) => m_writer.Write(value ?? string.Empty);
        public void Flush() => m_writer.Flush();
    }
}
