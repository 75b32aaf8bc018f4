/*
 * Translates between .NET values and big-endian bytes with stateless static methods. Encoders
 * build and return a new byte array; decoders read forward from a MemoryStream and advance its
 * Position, so they must be called in the same field order the bytes were written. Lengths of
 * strings and bit strings go through the shared prefix pair GetBytesVariableSize and
 * ToVariableSize. Range-bounded integers get their width from GetUnsignedByteCountForValue or
 * GetIntegerByteCountForValue, so the writer and the reader must pass the same min and max.
 * Failures are raised as AXDRConverterException, which is built from the method name and a
 * message.
 */
using System;
using System.IO;
using System.Linq;

namespace Ralvenor.Drivers.CII.Layer.AXDR
{
    /// <summary>
    /// Holds no instance state, so one call never affects another except through the stream
    /// position they share.
    /// </summary>
    public static class AXDRConverter
    {
        public const byte OptionalValue = 0;
        public const byte OptionalValuePresent = 1;

        #region Signed Integers

        public static sbyte ToSByte(this MemoryStream stream)
        {
            return (sbyte)stream.ReadByte();
        }

        /// <summary>
        /// The multi-byte readers fill a buffer in wire order, which is most significant byte
        /// first, then reverse it so that BitConverter, which works least significant byte first on
        /// little-endian hosts, rebuilds the value.
        /// </summary>
        public static Int16 ToInt16(this MemoryStream stream)
        {
            byte[] Temp = new byte[2];
            stream.Read(Temp, 0, Temp.Length);
            return BitConverter.ToInt16(Temp.Reverse().ToArray(), 0);
        }

        public static Int32 ToInt32(this MemoryStream stream)
        {
            byte[] Temp = new byte[4];
            stream.Read(Temp, 0, Temp.Length);
            return BitConverter.ToInt32(Temp.Reverse().ToArray(), 0);
        }

        public static Int64 ToInt64(this MemoryStream stream)
        {
            byte[] Temp = new byte[8];
            stream.Read(Temp, 0, Temp.Length);
            return BitConverter.ToInt64(Temp.Reverse().ToArray(), 0);
        }

        public static byte[] GetBytes(this sbyte value)
        {
            return new byte[] { (byte)value };
        }

        /// <summary>
        /// The encoders do the reverse: they take BitConverter's least-significant-first bytes and
        /// flip them so the most significant byte is written first, for example 0x1234 becomes 12
        /// 34.
        /// </summary>
        public static byte[] GetBytes(this Int16 value)
        {
            return BitConverter.GetBytes(value)
                .Take(2).Reverse().ToArray();
        }

        public static byte[] GetBytes(this Int32 value)
        {
            return BitConverter.GetBytes(value)
                .Take(4).Reverse().ToArray();
        }

        public static byte[] GetBytes(this Int64 value)
        {
            return BitConverter.GetBytes(value)
                .Take(8).Reverse().ToArray();
        }

        /// <summary>
        /// Reversing all four IEEE 754 bytes gives the big-endian single, so 1.0f is written as 3F
        /// 80 00 00.
        /// </summary>
        public static byte[] GetBytes(this float value)
        {
            return BitConverter.GetBytes(value)
                .Reverse().ToArray();
        }

        public static byte[] GetBytes(this double value)
        {
            return BitConverter.GetBytes(value)
                .Reverse().ToArray();
        }
        #endregion

        #region Unsigned Integers

        public static byte ToByte(this MemoryStream stream)
        {
            return (byte)stream.ReadByte();
        }

        public static UInt16 ToUInt16(this MemoryStream stream)
        {
            byte[] Temp = new byte[2];
            stream.Read(Temp, 0, Temp.Length);
            return BitConverter.ToUInt16(Temp.Reverse().ToArray(), 0);
        }

        public static UInt32 ToUInt32(this MemoryStream stream)
        {
            byte[] Temp = new byte[4];
            stream.Read(Temp, 0, Temp.Length);
            return BitConverter.ToUInt32(Temp.Reverse().ToArray(), 0);
        }

        public static UInt64 ToUInt64(this MemoryStream stream)
        {
            byte[] Temp = new byte[8];
            stream.Read(Temp, 0, Temp.Length);
            return BitConverter.ToUInt64(Temp.Reverse().ToArray(), 0);
        }

        public static float ToFloat(this MemoryStream stream)
        {
            byte[] Temp = new byte[4];
            stream.Read(Temp, 0, Temp.Length);
            return BitConverter.ToSingle(Temp.Reverse().ToArray(), 0);
        }

        public static double ToDouble(this MemoryStream stream)
        {
            byte[] Temp = new byte[8];
            stream.Read(Temp, 0, Temp.Length);
            return BitConverter.ToDouble(Temp.Reverse().ToArray(), 0);
        }

        public static byte[] GetBytes(this byte value)
        {
            return new byte[] { (byte)value };
        }

        public static byte[] GetBytes(this UInt16 value)
        {
            return BitConverter.GetBytes(value)
                .Take(2).Reverse().ToArray();
        }

        public static byte[] GetBytes(this UInt32 value)
        {
            return BitConverter.GetBytes(value)
                .Take(4).Reverse().ToArray();
        }

        public static byte[] GetBytes(this UInt64 value)
        {
            return BitConverter.GetBytes(value)
                .Take(8).Reverse().ToArray();
        }

        /// <summary>
        /// Writes a fixed width chosen from the declared range rather than from the value itself.
        /// With min 0 and max 300, GetUnsignedByteCountForValue(300) is 2, so value 5 becomes 00
        /// 05. With min -200 and max 100, the larger of the two signed widths is 2, so -1 becomes
        /// FF FF.
        /// </summary>
        public static byte[] GetBytesInteger(this Int64 value, Int64 min, Int64 max)
        {
            if (min > max)
            {
                throw new AXDRConverterException("GetBytesInteger", "The range is incorrect");
            }

            if ((value < min) || (value > max))
            {
                throw new AXDRConverterException("GetBytesInteger",
                    "The value:" + value.ToString() + " is outside of range (" + min.ToString() + "," +
                    max.ToString() + ")");
            }

            // When the range is non-negative, the value is sent as unsigned, which saves the sign
            // bit: max 255 fits in one byte here, but would need two as a signed value.
            if (min >= 0)
            {
                int Size = GetUnsignedByteCountForValue((ulong)max);
                return BitConverter.GetBytes((ulong)value)
                    .Take(Size).Reverse().ToArray();
            }
            else
            {
                int Size = Math.Max(GetIntegerByteCountForValue(max), GetIntegerByteCountForValue(min));
                return BitConverter.GetBytes(value)
                    .Take(Size).Reverse().ToArray();
            }
        }

        /// <summary>
        /// Values from 0 to 127 are a single byte with the top bit clear. Anything else gets a
        /// header byte of 0x80 ORed with the byte count, followed by that many two's-complement
        /// bytes. For example, 200 needs 2 bytes and becomes 82 00 C8, and -1 becomes 81 FF.
        /// </summary>
        public static byte[] GetBytesInteger(this Int64 value)
        {
            if ((value >= 0) && (value < 128))
            {
                return new byte[1] { (byte)value };
            }

            int Size = GetIntegerByteCountForValue(value);
            // Size is at most 8 here, so GetBytesVariableSize returns a single byte equal to Size,
            // and OR-ing in 0x80 turns it into the header.
            byte[] V = GetBytesVariableSize(Size);
            V[0] |= 0x80;
            byte[] B = new byte[Size + V.Length];
            Array.Copy(V, B, V.Length);

            Array.Copy(BitConverter.GetBytes(value)
                .Take(Size).Reverse().ToArray(), 0, B, V.Length, Size);
            return B;
        }

        /// <summary>
        /// Builds a 12-byte record. Bytes 0 and 1 hold the year, big-endian. They are followed by
        /// month, day, 0xFF in the day-of-week slot, hour, minute, second and hundredths of a
        /// second. Bytes 9 and 10 are fixed, and byte 11 is 0x80 only when the host reports
        /// daylight saving time for dt.
        /// </summary>
        public static byte[] GetBytesDateTime(this DateTime dt)
        {
            byte[] b = new byte[12];

            Array.Copy(BitConverter.GetBytes((Int16)dt.Year).Reverse().ToArray(), b, 2);
            b[2] = (byte)dt.Month;
            b[3] = (byte)dt.Day;
            b[4] = 0xFF;
            b[5] = (byte)dt.Hour;
            b[6] = (byte)dt.Minute;
            b[7] = (byte)dt.Second;
            // Only hundredths are kept, so 456 ms is written as 45 and reads back as 450 ms.
            b[8] = (byte)(dt.Millisecond / 10);
            b[9] = 0x80;
            b[10] = 0;
            if (dt.IsDaylightSavingTime())
            {
                b[11] = 0x80;
            }
            else
            {
                b[11] = 0;
            }

            return b;
        }

        public static DateTime ToDateTime(this MemoryStream stream)
        {
            byte[] b = new byte[12];
            stream.Read(b, 0, b.Length);
            return ToDateTime(b);
        }

        /// <summary>
        /// Ignores bytes 4 and 9 to 11 and returns a UTC DateTime. A time field holding 0xFF is
        /// read as zero. Month and day are taken as they are, so a value out of range makes the
        /// DateTime constructor throw ArgumentOutOfRangeException.
        /// </summary>
        public static DateTime ToDateTime(this byte[] buf)
        {
            if (buf.Length != 12)
            {
                throw new AXDRConverterException("ToDateTime", "Invalid buffer length");
            }

            // The two year bytes are swapped by hand to turn big-endian into the order
            // BitConverter expects.
            Int16 year = BitConverter.ToInt16(new byte[2] { buf[1], buf[0] }, 0);
            Int16 month = buf[2];
            Int16 day = buf[3];
            Int16 hour = (buf[5] != 0xFF) ? buf[5] : (Int16)0;
            Int16 minutes = (buf[6] != 0xFF) ? buf[6] : (Int16)0;
            Int16 seconds = (buf[7] != 0xFF) ? buf[7] : (Int16)0;
            Int16 millseconds = (buf[8] != 0xFF) ? buf[8] : (Int16)0;

            DateTime dt = new DateTime(year, month, day,
                hour, minutes, seconds, millseconds * 10, DateTimeKind.Utc);
            return dt;
        }

        public static DateTime ToDate(this MemoryStream stream)
        {
            byte[] b = new byte[5];
            stream.Read(b, 0, b.Length);
            return ToDate(b);
        }

        /// <summary>
        /// Reads the 5-byte layout that GetBytesDate writes. Byte 4, the day of week, is not used.
        /// </summary>
        public static DateTime ToDate(this byte[] buf)
        {
            if (buf.Length != 5)
            {
                throw new AXDRConverterException("ToDateTime", "Invalid buffer length");
            }

            Int16 year = BitConverter.ToInt16(new byte[2] { buf[1], buf[0] }, 0);
            Int16 month = buf[2];
            Int16 day = buf[3];

            DateTime dt = new DateTime(year, month, day,
                0, 0, 0, 0, DateTimeKind.Utc);
            return dt;
        }

        public static DateTime ToTime(this MemoryStream stream)
        {
            byte[] b = new byte[4];
            stream.Read(b, 0, b.Length);
            return ToTime(b);
        }

        /// <summary>
        /// Each of the four bytes is used as it is, and the date part is fixed at 1 January of year
        /// 1. The last byte counts hundredths, so 12 becomes 120 ms.
        /// </summary>
        public static DateTime ToTime(this byte[] buf)
        {
            if (buf.Length != 4)
            {
                throw new AXDRConverterException("ToDateTime", "Invalid buffer length");
            }

            Int16 hour = buf[0];
            Int16 minutes = buf[1];
            Int16 seconds = buf[2];
            Int16 millseconds = buf[3];

            DateTime dt = new DateTime(1, 1, 1,
                hour, minutes, seconds, millseconds * 10, DateTimeKind.Utc);
            return dt;
        }


        public static byte[] GetBytesDate(this DateTime dt)
        {
            byte[] b = new byte[5];

            Array.Copy(BitConverter.GetBytes((Int16)dt.Year).Reverse().ToArray(), b, 2);
            b[2] = (byte)dt.Month;
            b[3] = (byte)dt.Day;
            // Stores .NET's DayOfWeek number, in which Sunday is 0.
            b[4] = (byte)dt.DayOfWeek;

            return b;
        }

        public static byte[] GetBytesTime(this DateTime dt)
        {
            return new byte[4]
            {
                (byte)dt.Hour,
                (byte)dt.Minute,
                (byte)dt.Second,
                (byte)(dt.Millisecond / 10)
            };
        }

        /// <summary>
        /// Reads the same width that GetBytesInteger(value, min, max) wrote for that range. The
        /// bytes land at the right-hand end of an 8-byte buffer, and the left side is then padded
        /// to 64 bits.
        /// </summary>
        public static Int64 ToInteger(this MemoryStream stream, Int64 min, Int64 max)
        {
            if (min >= 0)
            {
                int Size = GetUnsignedByteCountForValue((ulong)max);
                byte[] temp = new byte[8];
                stream.Read(temp, 8 - Size, Size);
                return (long)BitConverter.ToUInt64(temp.Reverse().ToArray(), 0);
            }
            else
            {
                int Size = Math.Max(GetIntegerByteCountForValue(min), GetIntegerByteCountForValue(max));
                byte[] temp = new byte[8];
                // For a signed range, a set top bit in the first byte read means the value is
                // negative. Filling the unused high bytes with 0xFF sign-extends it, so FF FF read
                // with Size 2 gives -1 and not 65535.
                stream.Read(temp, 8 - Size, Size);

                if ((temp[8 - Size] & 0x80) == 0x80)
                {
                    for (int i = 0; i < (8 - Size); i++)
                    {
                        temp[i] = 0xFF;
                    }
                }

                return BitConverter.ToInt64(temp.Reverse().ToArray(), 0);
            }
        }

        /// <summary>
        /// Decodes the format written by GetBytesInteger(value). A byte with the top bit clear is
        /// itself the value. Otherwise its low 7 bits give the byte count, and the bytes are
        /// sign-extended as in the ranged reader, so 81 FF gives -1 and 82 00 C8 gives 200.
        /// </summary>
        public static Int64 ToInteger(this MemoryStream stream)
        {
            int TagAndSize = stream.ReadByte();
            if ((TagAndSize & 0x80) == 0x00)
            {
                return TagAndSize;
            }

            TagAndSize &= 0x7F;
            if (TagAndSize == 0 || TagAndSize > 8)
            {
                throw new AXDRConverterException("ToInteger",
                    "Invalid variable length");
            }

            byte[] temp = new byte[8];
            stream.Read(temp, 8 - TagAndSize, TagAndSize);

            if ((temp[8 - TagAndSize] & 0x80) == 0x80)
            {
                for (int i = 0; i < (8 - TagAndSize); i++)
                {
                    temp[i] = 0xFF;
                }
            }

            return BitConverter.ToInt64(temp.Reverse().ToArray(), 0);
        }

        #endregion

        #region Boolean

        public static byte[] GetBytes(this bool value)
        {
            return new byte[1] { (value ? (byte)0x01 : (byte)0x00) };
        }

        /// <summary>
        /// Any non-zero byte reads as true. A ReadByte result of -1 at the end of the stream reads
        /// as false.
        /// </summary>
        public static Boolean ToBoolean(this MemoryStream stream)
        {
            return ((Boolean)(stream.ReadByte() > 0));
        }

        #endregion

        #region Enum

        public static byte[] GetBytesEnum(this byte value)
        {
            return new byte[1] { (byte)value };
        }

        public static byte ToEnunm(this MemoryStream stream)
        {
            return (byte)stream.ReadByte();
        }

        #endregion

        #region BitString

        /// <summary>
        /// Packs the characters into ceil(size/8) bytes, filling each byte from its most
        /// significant bit down, so "101" with size 3 gives A0. Only the character '1' sets a bit.
        /// Positions beyond the end of the string stay zero.
        /// </summary>
        public static byte[] GetBytesBitstring(this string bitString, int size)
        {
            byte[] b = new byte[size / 8 + ((size % 8 == 0) ? 0 : 1)];

            for (int i = 0; i < b.Length; i++)
            {
                int mask = 0x80;
                for (int j = 0; j < 8; j++)
                {
                    int p = i * 8 + j;
                    if ((p < bitString.Length) && (bitString[p] == '1'))
                    {
                        b[i] |= (byte)mask;
                    }

                    mask >>= 1;
                }
            }

            return b;
        }

        /// <summary>
        /// Reads ceil(size/8) bytes but emits only the first size bits. The padding bits in the
        /// last byte are dropped.
        /// </summary>
        public static string ToBitstring(this MemoryStream stream, int size)
        {
            byte[] b = new byte[size / 8 + ((size % 8 == 0) ? 0 : 1)];
            stream.Read(b, 0, b.Length);

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < b.Length; i++)
            {
                int mask = 0x80;
                for (int j = 0; j < 8; j++)
                {
                    if ((i * 8 + j) < size)
                    {
                        if ((b[i] & mask) == mask)
                        {
                            sb.Append('1');
                        }
                        else
                        {
                            sb.Append('0');
                        }
                    }

                    mask >>= 1;
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// The length prefix counts bits, not bytes. Ten bits therefore give the prefix 0A followed
        /// by two data bytes.
        /// </summary>
        public static byte[] GetBytesBitString(this string bitString)
        {
            int Size = bitString.Length;
            byte[] Tag = GetBytesVariableSize(Size);
            byte[] bytes = new byte[Size / 8 + ((Size % 8 == 0) ? 0 : 1) + Tag.Length];
            Array.Copy(Tag, bytes, Tag.Length);
            Array.Copy(GetBytesBitstring(bitString, Size), 0, bytes, Tag.Length, bytes.Length - Tag.Length);
            return bytes;
        }

        public static string ToBitstring(this MemoryStream stream)
        {
            // At the end of the stream, ReadByte returns -1. Masking that leaves a count of 127,
            // so ToVariableSize throws. A four-byte prefix with its top bit set yields a negative
            // int, which the check below rejects.
            int Size = ToVariableSize(stream);
            if (Size < 0)
            {
                throw new AXDRConverterException("ToBitstring", "Invalid variable length");
            }

            EnsureAvailable(stream, Size / 8 + ((Size % 8 == 0) ? 0 : 1), "ToBitstring");
            return ToBitstring(stream, Size);
        }

        #endregion

        #region Fixed-length string of arbitrary data (8-bit)

        /// <summary>
        /// A size of -1 selects the length-prefixed form. Any other size returns the input array
        /// itself, so the caller must already supply exactly the number of bytes the fixed field
        /// needs.
        /// </summary>
        public static byte[] GetBytesOctetArray(this byte[] value, int size)
        {
            if (size == -1)
            {
                byte[] tag = GetBytesVariableSize(value.Length);
                byte[] bytes = new byte[value.Length + tag.Length];
                Array.Copy(tag, bytes, tag.Length);
                Array.Copy(value, 0, bytes, tag.Length, value.Length);
                return bytes;
            }
            else
            {
                return value;
            }
        }

        public static byte[] GetBytesHexString(this string hexString, int size)
        {
            // The hex text is turned into bytes first, so the prefix counts bytes: "0A1B" becomes
            // 02 0A 1B.
            byte[] value = ToByteArray(hexString);

            if (size == -1)
            {
                byte[] tag = GetBytesVariableSize(value.Length);
                byte[] bytes = new byte[value.Length + tag.Length];
                Array.Copy(tag, bytes, tag.Length);
                Array.Copy(value, 0, bytes, tag.Length, value.Length);
                return bytes;
            }
            else
            {
                return value;
            }
        }

        public static byte[] GetBytesVisibleString(this string graphicString,
            int size)
        {
            // The length prefix is taken from the ASCII byte count.
            byte[] value = System.Text.Encoding.ASCII.GetBytes(graphicString);

            if (size == -1)
            {
                byte[] tag = GetBytesVariableSize(value.Length);
                byte[] bytes = new byte[value.Length + tag.Length];
                Array.Copy(tag, bytes, tag.Length);
                Array.Copy(value, 0, bytes, tag.Length, value.Length);
                return bytes;
            }
            else
            {
                return value;
            }
        }



        /// <summary>
        /// A size of -1 means the length comes from a prefix, and that length is checked against
        /// the bytes left in the stream. A fixed size is read without that check.
        /// </summary>
        public static string ToVisibleString(this MemoryStream
            stream, int size)
        {
            if (size == -1)
            {
                size = ToVariableSize(stream);
                EnsureAvailable(stream, size, "ToVisibleString");
            }

            byte[] temp = new byte[size];
            stream.Read(temp, 0, temp.Length);
            return System.Text.Encoding.ASCII.GetString(temp);
        }

        public static string ToUTF8String(this MemoryStream
            stream, int size)
        {
            if (size == -1)
            {
                size = ToVariableSize(stream);
                EnsureAvailable(stream, size, "ToUTF8String");
            }

            byte[] temp = new byte[size];
            stream.Read(temp, 0, temp.Length);
            return System.Text.Encoding.UTF8.GetString(temp);
        }

        /// <summary>
        /// The prefix counts UTF-8 bytes, not characters, so "é" is written as 02 C3 A9.
        /// </summary>
        public static byte[] GetBytesUTF8String(this string utf8String, int size)
        {
            byte[] value = System
                .Text.Encoding
                .UTF8.GetBytes(utf8String);

            if (size == -1)
            {
                byte[] tag = GetBytesVariableSize(value.Length);
                byte[] bytes = new byte[value.Length + tag.Length];
                Array.Copy(tag, bytes, tag.Length);
                Array.Copy(value, 0, bytes, tag.Length, value.Length);
                return bytes;
            }
            else
            {
                return value;
            }
        }

        public static byte[] ToOctetArray(this MemoryStream stream, int size)
        {
            if (size == -1)
            {
                size = ToVariableSize(stream);
                EnsureAvailable(stream, size, "ToOctetArray");
            }

            byte[] temp = new byte[size];
            stream.Read(temp, 0, temp.Length);
            return temp;
        }

        public static string ToHexString(this MemoryStream stream, int size)
        {
            if (size == -1)
            {
                size = ToVariableSize(stream);
                EnsureAvailable(stream, size, "ToHexString");
            }

            byte[] temp = new byte[size];
            stream.Read(temp, 0, temp.Length);
            return ToHexString(temp);
        }

        /// <summary>
        /// BitConverter.ToString gives pairs such as "0A-1B". Removing the dashes leaves uppercase
        /// "0A1B", the form ToByteArray accepts.
        /// </summary>
        public static string ToHexString(this byte[] bytes)
        {
            return BitConverter.ToString(bytes).Replace("-", "");
        }

        public static byte[] ArrayGetBytes(
            this object data, int size)
        {
            return new byte[0];
        }

        public static byte[] ArrayGetBytes(this object data)
        {
            int Size = 0x00;
            return ArrayGetBytes(data, Size);
        }

        public static object ToArray(this MemoryStream stream, int size)
        {
            return null;
        }

        public static object ToArray(this MemoryStream stream)
        {
            int Size = 0x00;
            return ToArray(stream, Size);
        }

        #endregion

        #region Static Utility Methods

        /// <summary>
        /// Sizes below 128 take a single byte. Larger sizes use a header of 0x80 ORed with the
        /// smallest count of big-endian bytes that holds the value. For example, 300 is not below
        /// 256 but is below 65536, so it becomes 82 01 2C.
        /// </summary>
        public static byte[] GetBytesVariableSize(this int size)
        {
            if (size < 128)
            {
                return new byte[] { (byte)size };
            }

            int OctetsNumber = 0;
            long Max = 0x100;

            // An int never reaches 2^32, so one of the four rounds always sets OctetsNumber.
            for (int i = 0; i < 4; i++)
            {
                if (size < Max)
                {
                    OctetsNumber = i + 1;
                    break;
                }
                else
                {
                    Max <<= 0x08;
                }
            }

            byte[] temp = new byte[OctetsNumber + 1];
            temp[0] = (byte)((OctetsNumber) | 0x80);
            Array.Copy(BitConverter.GetBytes((uint)size)
                .Take(OctetsNumber).Reverse().ToArray(), 0, temp, 1, OctetsNumber);

            return temp;
        }

        /// <summary>
        /// Reverses GetBytesVariableSize. The following bytes are right-aligned in a 4-byte buffer,
        /// so 82 01 2C becomes 00 00 01 2C and then 300.
        /// </summary>
        public static int ToVariableSize(this MemoryStream stream)
        {
            int TagAndSize = stream.ReadByte();
            if ((TagAndSize & 0x80) == 0x00)
            {
                return TagAndSize;
            }

            TagAndSize &= 0x7F;
            if (TagAndSize > 4)
            {
                throw new AXDRConverterException("ToVariableSize",
                    "Invalid variable length");
            }

            byte[] buf = new byte[4];
            stream.Read(buf, 4 - TagAndSize, TagAndSize);
            return BitConverter.ToInt32(buf.Reverse().ToArray(), 0);
        }

        /// <summary>
        /// The count must be non-negative and no greater than Length minus Position. For example, a
        /// prefix of 10 with 4 bytes left throws before any data is read.
        /// </summary>
        internal static void EnsureAvailable(MemoryStream stream, long count, string method)
        {
            if ((count < 0) || (count > stream.Length - stream.Position))
            {
                throw new AXDRConverterException(method, "Invalid variable length");
            }
        }

        /// <summary>
        /// Each round adds one byte and widens the limit to the next all-ones value (FF, FFFF, and
        /// so on), so 300 returns 2 and 255 returns 1.
        /// </summary>
        public static int GetUnsignedByteCountForValue(this ulong value)
        {
            ulong comparer = 0xFF;
            int size = 0x01;

            while (value > comparer)
            {
                size++;
                comparer <<= 0x08;
                comparer |= 0xFF;
            }

            return size;
        }

        /// <summary>
        /// The limits for each size are the positive signed maxima (7F, 7FFF, ...). A negative
        /// value is measured by its magnitude, so 100 gives 1, while -200 and -128 both give 2.
        /// </summary>
        public static int GetIntegerByteCountForValue(this Int64 value)
        {
            if (value < 0)
            {
                value *= (-1);
            }

            Int64 comparer = 0x7F;
            int size = 0x01;

            while (value > comparer)
            {
                size++;
                comparer <<= 0x08;
                comparer |= 0xFF;
            }

            return size;
        }

        /// <summary>
        /// Takes the characters two at a time from every even index and parses each pair as base
        /// 16, so "0A1B" becomes 0A 1B. A string of odd length makes Substring throw on the final
        /// single character.
        /// </summary>
        public static byte[] ToByteArray(this String hex)
        {
            return Enumerable.Range(0, hex.Length)
                .Where(x => x % 2 == 0)
                .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                .ToArray();
        }

        #endregion
    }


    /// <summary>
    /// Every message starts with "AXDR Converter: ". The two-argument form adds the failing method
    /// name in front of the detail text.
    /// </summary>
    public class AXDRConverterException : System.ApplicationException
    {
        private const string classString = "AXDR Converter: ";

        public AXDRConverterException() : base()
        {
        }

        public AXDRConverterException(string message) : base("AXDR Converter: " + message)
        {
        }

        public AXDRConverterException(string method, string message)
            : base("AXDR Converter: method (" + method + ") failed --> " + message)
        {
        }
    }
}
