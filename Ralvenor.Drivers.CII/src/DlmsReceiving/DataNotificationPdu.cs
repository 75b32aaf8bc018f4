/*
 * Decodes the header of a data-notification PDU. It checks the length and the tag, reads the
 * big-endian two-byte source and destination addresses, then reads the optional date-time, leaving
 * InputStream at the start of the body. ReadDlmsLayer must follow Decode on the same instance,
 * because it keeps reading from that stream.
 */
using System;
using System.IO;
using Core;
using StringData;
using Ralvenor.Drivers.CII.Layer.DLMS;
using Ralvenor.Drivers.CII.Layer.DLMS.DataTypes;
using Ralvenor.Drivers.CII.Layer.DLMS.Helpers;
using Ralvenor.Drivers.CII.Model;

namespace DlmsReceiving
{
internal class DataNotificationPdu : PduBase
{
	/// <summary>
	/// Six bytes cover the tag, two two-byte addresses and the date-time length byte.
	/// </summary>
	private const int MinLength=6;
	public MemoryStream InputStream;
	public int SourceAddress { get; protected set; }

	public int DestinationAddress { get; protected set; }

	public Date_Time DateTime { get; protected set; }

	public DlmsLayer DlmsLayer { get; protected set; }
	public override void Decode(byte[] data)
	{
		InputStream=new MemoryStream(data);
		DateTime=new Date_Time();
		DlmsLayer=new DlmsLayer();
		if(data.Length<MinLength)
		{
			throw new DlmsPduException(
				StringTable.DecodedString306(),string.Format(StringTable.DecodedString307(),MinLength));
		}
		if((byte)InputStream.ReadByte()!=(byte)CommandTypeTags.DataNotification)
		{
			throw new DlmsPduException(
				StringTable.DecodedString306(),string.Format(StringTable.DecodedString284(),(byte)CommandTypeTags.DataNotification));
		}
		// High byte first: bytes 00 10 give 16.
		SourceAddress=((byte)InputStream.ReadByte()<<8)|(byte)InputStream.ReadByte();
		DestinationAddress=((byte)InputStream.ReadByte()<<8)|(byte)InputStream.ReadByte();
		// date-time is an optional octet-string: its length is 0 when the meter sends none
		if(InputStream.ReadByte()>0)
			DateTime.Decode(InputStream);
		else
			DateTime=new Date_Time(System.DateTime.Now);
	}
	public DlmsLayer ReadDlmsLayer()
	{
		DlmsLayer=new DlmsLayer();
		// The next byte is the data-type tag that tells DlmsLayer how to decode the rest of the
		// stream.
		DataTypeTags format=InputStream.ReadByte().ToDlmsDataTypeFlag();
		DlmsLayer.Decode(format,InputStream);
		return DlmsLayer;
	}
}
}
