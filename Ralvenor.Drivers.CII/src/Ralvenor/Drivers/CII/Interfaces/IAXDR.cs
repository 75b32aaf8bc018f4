/*
 * Contract for A-XDR list items: each reports its data type tag, encodes itself to bytes, decodes
 * from a stream and converts to a transfer object.
 */
using Ralvenor.Drivers.CII.Layer.DLMS;
using Ralvenor.Drivers.CII.Model;
using System.IO;

namespace Ralvenor.Drivers.CII.Interfaces
{
    /// <summary>
    /// Common interface for all axdr-list classes
    /// </summary>
    public interface IAXDR
    {
        string? Description { get; }
        DataTypeTags DataType { get; }
        byte[]? Encode();
        void Decode(MemoryStream stream);
        DlmsDataBaseDTO ToDataTransferObject();
    }
}
