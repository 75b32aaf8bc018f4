using System.Collections.Generic;
using NLog;
using StringData;
using Ralvenor.Drivers.CII.Layer.DLMS;
using Ralvenor.Drivers.CII.Layer.DLMS.Helpers;
using Ralvenor.Libraries.Helpers;

namespace Core
{

/// <summary>
///     Base pdu represention
/// </summary>
internal abstract class PduBase
{
	private const string PduName="PDU_Base";
	private static readonly NLog.Logger Logger=NLog.LogManager.GetCurrentClassLogger();
	public abstract void Decode(byte[] data);

	/// <summary>
	///     A simple method to tell what tag PDU is
	/// </summary>
	/// <param name="data">
	///     the pdu message
	/// </param>
	/// <returns>
	///     CommandTypeTags.DataNotification, CommandTypeTags.GeneralBlockTransfer, CommandTypeTags.GeneralGloCiphering
	/// </returns>
	public static CommandTypeTags GetCommandType(List<byte> data)
	{
		if(data.Count<1)
		{
			throw new DlmsPduException(StringTable.DecodedString141());
		}
		byte head=data[0];
		if(head==(byte)CommandTypeTags.DataNotification)
		{return CommandTypeTags.DataNotification;}

		if(head==(byte)CommandTypeTags.GeneralBlockTransfer)
		{return CommandTypeTags.GeneralBlockTransfer;}

		if(head==(byte)CommandTypeTags.GeneralGloCiphering)
		{return CommandTypeTags.GeneralGloCiphering;}

		Logger.Write(NLog.LogLevel.Error,string.Format(StringTable.DecodedString142(),head),StringTable.DecodedString143());
		return CommandTypeTags.UndefType;
	}
}
}
