// Stand-in for MsgPack.Cli (not served): Packer writes the real msgpack format to a stream.
using System;
using System.IO;
using System.Text;

namespace MsgPack
{
    /// <summary>
    /// Unlike the MsgPack.Cli Packer, this one is not IDisposable and never flushes or closes the
    /// stream it writes to.
    /// </summary>
    public class Packer
    {
        private readonly Stream _stream;

        private Packer(Stream stream)
        {
            _stream = stream;
        }

        public static Packer Create(Stream stream)
        {
            return new Packer(stream);
        }

        public Packer PackNull()
        {
            _stream.WriteByte(0xc0);
            return this;
        }

        public Packer Pack(bool value)
        {
            _stream.WriteByte(value ? (byte)0xc3 : (byte)0xc2);
            return this;
        }

        public Packer Pack(long value)
        {
            if (value >= 0)
            {
                return Pack((ulong)value);
            }
            if (value >= -32)
            {
                _stream.WriteByte((byte)value);
            }
            else if (value >= sbyte.MinValue)
            {
                Write(0xd0, value, 1);
            }
            else if (value >= short.MinValue)
            {
                Write(0xd1, value, 2);
            }
            else if (value >= int.MinValue)
            {
                Write(0xd2, value, 4);
            }
            else
            {
                Write(0xd3, value, 8);
            }
            return this;
        }

        public Packer Pack(ulong value)
        {
            if (value < 0x80)
            {
                _stream.WriteByte((byte)value);
            }
            else if (value <= byte.MaxValue)
            {
                Write(0xcc, (long)value, 1);
            }
            else if (value <= ushort.MaxValue)
            {
                Write(0xcd, (long)value, 2);
            }
            else if (value <= uint.MaxValue)
            {
                Write(0xce, (long)value, 4);
            }
            else
            {
                Write(0xcf, (long)value, 8);
            }
            return this;
        }

        public Packer Pack(float value)
        {
            Write(0xca, BitConverter.ToInt32(BitConverter.GetBytes(value), 0), 4);
            return this;
        }

        public Packer Pack(double value)
        {
            Write(0xcb, BitConverter.DoubleToInt64Bits(value), 8);
            return this;
        }

        public Packer PackString(string value)
        {
            if (value == null)
            {
                return PackNull();
            }
            var bytes = Encoding.UTF8.GetBytes(value);
            if (bytes.Length < 32)
            {
                _stream.WriteByte((byte)(0xa0 | bytes.Length));
            }
            else
            {
                WriteLength(bytes.Length, 0xd9, 0xda, 0xdb);
            }
            _stream.Write(bytes, 0, bytes.Length);
            return this;
        }

        internal Packer PackBinary(byte[] value)
        {
            WriteLength(value.Length, 0xc4, 0xc5, 0xc6);
            _stream.Write(value, 0, value.Length);
            return this;
        }

        public Packer PackArrayHeader(int count)
        {
            if (count < 16)
            {
                _stream.WriteByte((byte)(0x90 | count));
            }
            else
            {
                WriteLength(count, 0, 0xdc, 0xdd);
            }
            return this;
        }

        public Packer PackMapHeader(int count)
        {
            if (count < 16)
            {
                _stream.WriteByte((byte)(0x80 | count));
            }
            else
            {
                WriteLength(count, 0, 0xde, 0xdf);
            }
            return this;
        }

        // Scalars of any primitive type, string or byte[] (the reflection serializer's leaves).
        internal void PackScalar(object value)
        {
            if (value == null)
            {
                PackNull();
            }
            else if (value is bool)
            {
                Pack((bool)value);
            }
            else if (value is string)
            {
                PackString((string)value);
            }
            else if (value is byte[])
            {
                PackBinary((byte[])value);
            }
            else if (value is float)
            {
                Pack((float)value);
            }
            else if (value is double)
            {
                Pack((double)value);
            }
            else if (value is ulong)
            {
                Pack((ulong)value);
            }
            else
            {
                Pack(Convert.ToInt64(value));
            }
        }

        private void WriteLength(int length, byte code8, byte code16, byte code32)
        {
            if (code8 != 0 && length <= byte.MaxValue)
            {
                Write(code8, length, 1);
            }
            else if (length <= ushort.MaxValue)
            {
                Write(code16, length, 2);
            }
            else
            {
                Write(code32, length, 4);
            }
        }

        private void Write(byte code, long value, int size)
        {
            _stream.WriteByte(code);
            for (var shift = (size - 1) * 8; shift >= 0; shift -= 8)
            {
                _stream.WriteByte((byte)(value >> shift));
            }
        }
    }
}
