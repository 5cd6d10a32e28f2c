// Stand-in for the visualization host's public library (ElleLix.Visualization.GraphicLibraryPublic):
// the binary stream a control saves its configuration to and loads it from.
using System;

namespace ElleLix.Visualization.GraphicLibraryPublic
{
    public interface IBinaryReader
    {
        bool ReadBoolean();
        byte ReadByte();
        byte[] ReadBytes(int count);
        short ReadInt16();
        int ReadInt32();
        long ReadInt64();
        uint ReadUInt32();
        float ReadSingle();
        double ReadDouble();
        decimal ReadDecimal();
        string ReadString();
    }

    /// <summary>A reader that can report and move its stream position.</summary>
    public interface IBinaryReader2 : IBinaryReader
    {
        long GetCurrentStreamPosition();
        void SeekStream(long position);
    }

    public interface IBinaryWriter
    {
        void Write(bool value);
        void Write(byte value);
        void Write(byte[] value);
        void Write(short value);
        void Write(int value);
        void Write(long value);
        void Write(uint value);
        void Write(float value);
        void Write(double value);
        void Write(decimal value);
        void Write(string value);
    }

}
