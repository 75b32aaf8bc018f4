/*
 * Builds byte-exact input for the CII receiver tests. DataNotification and ConsumerInformationPush
 * assemble DLMS APDUs, and GeneralGloCiphering and GeneralBlockTransfer wrap an APDU for the
 * encrypted and block-split cases. Hdlc then puts any of them into a flagged frame whose two
 * checksums come from Crc. The builders share only Obis and the Length encoder, so calls nest, as
 * in Hdlc(GeneralGloCiphering(DataNotification(5), ek, ak)). Numbers inside APDUs come out
 * big-endian on a little-endian host; checksums are written low byte first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Ralvenor.Tests
{
    /// <summary>
    /// Builds the frames a meter pushes: HDLC frames (CRC-16/X.25 written out here) around DLMS APDUs.
    /// </summary>
    internal static class CiiFrames
    {
        /// <summary>
        /// Public so tests can compare a decoded OBIS with the same six bytes DataNotification
        /// writes into its octet-string.
        /// </summary>
        public static readonly byte[] Obis = { 0x01, 0x00, 0x01, 0x07, 0x00, 0xFF };

        public static ushort Crc(IEnumerable<byte> bytes)
        {
            ushort crc = 0xFFFF;
            foreach (byte b in bytes)
            {
                crc ^= b;
                for (int i = 0; i < 8; i++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0x8408) : (ushort)(crc >> 1);
            }
            return (ushort)~crc;
        }

        public static byte[] Hdlc(byte[] payload, bool segmented = false, bool llcHeader = true, bool breakFcs = false)
        {
            byte[] info = llcHeader ? new byte[] { 0xE6, 0xE7, 0x00 }.Concat(payload).ToArray() : payload;
            // Counts the frame without its flags: format field 2, the three bytes after it, HCS 2,
            // info, FCS 2. Example: a 10-byte payload with LLC header gives 13 info bytes and
            // count 22, so the format field is A0 16.
            int count = 2 + 3 + 2 + info.Length + 2;
            // count must stay below 2048, because count >> 8 has to fit the three low bits under
            // the 0x08 segmentation bit.
            var frame = new List<byte> { (byte)(0xA0 | (segmented ? 0x08 : 0) | (count >> 8)), (byte)count, 0x03, 0x21, 0x13 };
            // The header check covers only the five bytes added so far; the frame check below then
            // covers them, the HCS and the info.
            ushort hcs = Crc(frame);
            frame.AddRange(new[] { (byte)hcs, (byte)(hcs >> 8) });
            frame.AddRange(info);
            // XOR with 0x0101 flips one bit in each FCS byte, so the receiver sees a frame
            // checksum error while the HCS still matches.
            ushort fcs = (ushort)(Crc(frame) ^ (breakFcs ? 0x0101 : 0));
            frame.AddRange(new[] { (byte)fcs, (byte)(fcs >> 8) });
            return new byte[] { 0x7E }.Concat(frame).Concat(new byte[] { 0x7E }).ToArray();
        }

        /// <summary>
        /// A data-notification pushing structure { octet-string OBIS, double-long-unsigned value, visible-string text }.
        /// </summary>
        public static byte[] DataNotification(uint value, bool withDateTime = true, string text = "CII")
        {
            // Data-notification tag followed by a four-byte invoke-id; the date-time or its
            // absence comes next.
            var apdu = new List<byte> { 0x0F, 0x00, 0x00, 0x12, 0x34 };
            // A 12-byte date-time octet-string is preceded by its length 0x0C; without it a single
            // 0x00 length marks the date-time as empty.
            if (withDateTime)
                apdu.AddRange(new byte[] { 0x0C, 0x07, 0xEA, 0x03, 0x04, 0x03, 0x05, 0x06, 0x07, 0x00, 0x80, 0x00, 0x00 });
            else
                apdu.Add(0x00);
            apdu.AddRange(new byte[] { 0x02, 0x03, 0x09, 0x06 });
            apdu.AddRange(Obis);
            apdu.Add(0x06);
            // Example: value 77 is written as 00 00 00 4D.
            apdu.AddRange(BitConverter.GetBytes(value).Reverse());
            apdu.Add(0x0A);
            apdu.AddRange(Length(text.Length));
            apdu.AddRange(Encoding.ASCII.GetBytes(text));
            return apdu.ToArray();
        }

        /// <summary>
        /// A consumer-information-1 push: structure { push object list, octet-string device ID, double-long-unsigned energy }.
        /// </summary>
        public static byte[] ConsumerInformationPush(uint energyWh, string deviceId = "SN123")
        {
            // After the tag, the invoke-id and an empty date-time come a structure of three and an
            // array of three, the push object list filled by the three PushObject calls.
            var apdu = new List<byte> { 0x0F, 0x00, 0x00, 0x00, 0x01, 0x00, 0x02, 0x03, 0x01, 0x03 };
            apdu.AddRange(PushObject(40, new byte[] { 0x00, 0x08, 0x19, 0x09, 0x00, 0xFF }));
            apdu.AddRange(PushObject(1, new byte[] { 0x00, 0x00, 0x60, 0x01, 0x00, 0xFF }));
            apdu.AddRange(PushObject(3, new byte[] { 0x01, 0x01, 0x01, 0x08, 0x00, 0xFF }));
            apdu.Add(0x09);
            apdu.AddRange(Length(deviceId.Length));
            apdu.AddRange(Encoding.ASCII.GetBytes(deviceId));
            apdu.Add(0x06);
            apdu.AddRange(BitConverter.GetBytes(energyWh).Reverse());
            return apdu.ToArray();
        }

        /// <summary>
        /// Each entry is a four-element structure: class id, OBIS octet-string, attribute index 2,
        /// data index 0. Only the low byte of classId is written, so ids must be below 256.
        /// </summary>
        private static byte[] PushObject(ushort classId, byte[] obis)
        {
            return new byte[] { 0x02, 0x04, 0x12, 0x00, (byte)classId, 0x09, 0x06 }.Concat(obis).Concat(new byte[] { 0x0F, 0x02, 0x12, 0x00, 0x00 }).ToArray();
        }

        /// <summary>
        /// Covers lengths up to 255 only; longer lengths would keep just their low byte after the
        /// 0x81 prefix.
        /// </summary>
        public static byte[] Length(int length) => length < 128 ? new[] { (byte)length } : new byte[] { 0x81, (byte)length };

        /// <summary>
        /// Block-control byte with its top bit set on the last block, a two-byte block number whose
        /// high byte is always 0 (so blockNumber must be below 256), a zero acknowledgement and the
        /// length-prefixed block data.
        /// </summary>
        public static byte[] GeneralBlockTransfer(int blockNumber, bool last, byte[] block)
        {
            return new byte[] { 0xE0, (byte)(last ? 0x81 : 0x01), 0x00, (byte)blockNumber, 0x00, 0x00 }
                .Concat(Length(block.Length)).Concat(block).ToArray();
        }

        /// <summary>
        /// general-glo-ciphering with authenticated encryption (security control 0x30), AES-GCM, 12-byte tag.
        /// </summary>
        public static byte[] GeneralGloCiphering(byte[] apdu, byte[] encryptionKey, byte[] authenticationKey)
        {
            // The 12-byte GCM nonce is the system title followed by the frame counter; the same
            // two values are written into the output so a receiver can rebuild it.
            byte[] systemTitle = { 0x4B, 0x46, 0x4D, 0x10, 0x20, 0x00, 0x00, 0x01 };
            byte[] counter = { 0x00, 0x00, 0x00, 0x2A };
            byte[] nonce = systemTitle.Concat(counter).ToArray();
            // The authenticated data is the security control byte followed by the authentication
            // key; a receiver holding a different key gets a tag mismatch.
            byte[] aad = new byte[] { 0x30 }.Concat(authenticationKey).ToArray();
            byte[] cipher = new byte[apdu.Length];
            byte[] tag = new byte[12];
            // The tag size is fixed at 12 bytes, and AesGcm accepts only 16, 24 or 32-byte keys.
            using (var gcm = new AesGcm(encryptionKey, 12))
                gcm.Encrypt(nonce, apdu, cipher, tag, aad);
            // Example: a 20-byte APDU gives 1 + 4 + 20 + 12 = 37 content bytes, so Length writes
            // 0x25 after the system title.
            byte[] content = new byte[] { 0x30 }.Concat(counter).Concat(cipher).Concat(tag).ToArray();
            return new byte[] { 0xDB, 0x08 }.Concat(systemTitle).Concat(Length(content.Length)).Concat(content).ToArray();
        }
    }
}
