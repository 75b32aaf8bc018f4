using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StringData;
using Ralvenor.Drivers.CII.Layer.AXDR;
using Ralvenor.Drivers.CII.Layer.DLMS;


namespace Core
{

    /// <summary>
    ///     encapsulates the decoding of a BMBPDUretains message from server to client.
    ///     This might be a repeated/accumulated PDU.
    /// </summary>
    internal class BlockTransferHeader
    {
        private const int MinLength = 6;
        private const byte LastBlockMask = 128;
        private const byte StreamingMask = 64;
        private const byte WindowSizeMask = 63;

        /// <summary>
        ///     True if this is the last block
        /// </summary>
        public bool IsLastBlock { get; protected set; }

        /// <summary>
        ///     True if the block is streamed
        /// </summary>
        public bool IsStreaming { get; protected set; }

        /// <summary>
        ///     The PDUBlock Number used for accumulation
        /// </summary>
        public int BlockNumber { get; protected set; }

        /// <summary>
        ///     Gets acknowledgement number
        /// </summary>
        public int BlockNumberAck { get; protected set; }

        /// <summary>
        ///     Command Type Control is defined in Annex B
        /// </summary>
        public byte ControlByte { get; protected set; }

        /// <summary>
        ///     The windowSize
        /// </summary>
        public byte WindowSize { get; protected set; }

        /// <summary>
        ///     the remaning data length
        /// </summary>
        public int PayloadLength { get; protected set; }

        /// <summary>
        ///     Gets data
        /// </summary>
        public List<byte> Payload { get; protected set; }

        public void Parse(List<byte> data)
        {
            if (data.Count < MinLength)
            {
                throw new ApplicationException(string.Format(StringTable.DecodedString144(), MinLength));
            }
            if (data[0] != (byte)CommandTypeTags.GeneralBlockTransfer)
            {
                throw new ApplicationException(string.Format(StringTable.DecodedString145(), data[0]));
            }
            ControlByte = data[1];
            BlockNumber = data[2] << 8 | data[3];
            BlockNumberAck = data[4] << 8 | data[5];
            IsLastBlock = (ControlByte & LastBlockMask) == LastBlockMask;
            IsStreaming = (ControlByte & StreamingMask) == StreamingMask;
            WindowSize = (byte)(ControlByte & WindowSizeMask);
            // The block length is A-XDR coded: one byte below 128, else 0x81/0x82 and one or two length bytes.
            var lengthStream = new MemoryStream(data.ToArray(), MinLength, data.Count - MinLength);
            PayloadLength = lengthStream.ToVariableSize();
            // Remove the General block tag(1), control(1), Number(2), ack(2) and the length field
            // Accumlate data
            data.RemoveRange(0, MinLength + (int)lengthStream.Position);
            Payload = data;
        }
    }
}
