using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using Core;
using StringData;
using Ralvenor.Drivers.CII.Layer.DLMS.Helpers;
using Ralvenor.Drivers.CII.Layer.DLMS.DataTypes;
using Ralvenor.Drivers.CII.Model;
using Ralvenor.Libraries.Helpers;

namespace DlmsReceiving
{
/// <summary>
///     encapsulate decoding og general block transfer PDU
///     Store PDU message and decodes information
/// </summary>
internal class BlockTransferPdu : PduBase
{
	private const string PduName="GBT_PDU";

	/// <summary>
	///     Gets available to dlms format
	/// </summary>
	public List<byte> BlockPayload { get; protected set; }
	public override void Decode(byte[] data)
	{
		var pdu=new BlockTransferHeader();
		pdu.Parse(data.ToList());
		ReassembleBlocks();
		StorePdu(pdu);

	}
	public bool HasLastBlock()
	{
		return accumulation.Count(bmbPdu=>bmbPdu.IsLastBlock)>0;
	}
	/// <summary>
	///     extracts data from stored pdu's
	/// </summary>
	/// <returns>
	///     the data to dlms format
	/// </returns>
	public bool TryAssemble()
	{
		BlockPayload=ExtractData();
		if(BlockPayload==null)
		{
			return false;
		}
		ClearBlocks();
		return true;
	}

	/// <summary>
	///     Clears class specific resources
	/// </summary>
	public void ClearBlocks()
	{
		accumulation.Clear();
	}

	/// <summary>
	///     Checks to see if accumlated pdu is valid
	/// </summary>
	public void ReassembleBlocks()
	{
		if(accumulation==null||accumulation.Count==0)
		{
			return;
		}
		var blockNumbers=accumulation.Select(item=>item.BlockNumber).OrderBy(x=>x).ToList();
		if(CheckGaps(blockNumbers))
		{
			string noGaps=string.Join(StringTable.DecodedString86(),accumulation.OrderBy(x=>x.BlockNumber).Select(x=>x.BlockNumber));
			_Logger.Write(NLog.LogLevel.Warn,StringTable.DecodedString308()+noGaps+StringTable.DecodedString309(),StringTable.DecodedString310());
			ClearBlocks();
		}
	}

	/// <summary>
	///     Attempts to extract complete dlms message from collected PDUs on accumulation list.
	///     If the sequence of messages has a gap, it throws.
	/// </summary>
	/// <returns>
	///     the data of all blocks in block number order.
	/// </returns>
	private List<byte> ExtractData()
	{
		var dlms=new List<byte>();
		int bmbCount=0;
		if(!HasLastBlock())
		{
			throw new DlmsPduException(StringTable.DecodedString311());
		}
		int numberOfMessages=accumulation.Max(x=>x.BlockNumber);
		if(accumulation.Count!=numberOfMessages)
		{
			string noGaps=string.Join(StringTable.DecodedString86(),accumulation.OrderBy(x=>x.BlockNumber).Select(x=>x.BlockNumber));
			throw new DlmsPduException(string.Format(
				StringTable.DecodedString312(),numberOfMessages,noGaps));
		}
		foreach(var message in accumulation.OrderBy(x=>x.BlockNumber))
		{
			dlms.AddRange(message.Payload);
			bmbCount++;
		}
		return dlms;
	}

	/// <summary>
	///     Stores the PDU in accumulation
	/// </summary>
	/// <param name="pdu"></param>
	private void StorePdu(BlockTransferHeader pdu)
	{
		_Logger.Write(NLog.LogLevel.Debug,string.Format(StringTable.DecodedString313(),pdu.BlockNumber,BitConverter.ToString(pdu.Payload.ToArray())),StringTable.DecodedString310());
		if(pdu.BlockNumber>1)
		{
			int count=accumulation.Count(x=>x.BlockNumber<=1);
			if(count==0)
			{
				ClearBlocks();
				_Logger.Write(NLog.LogLevel.Warn,string.Format(StringTable.DecodedString314(),pdu.BlockNumber,pdu.IsLastBlock),StringTable.DecodedString310());
				return;
			}
		}
		accumulation.Add(pdu);
		_Logger.Write(LogLevel.Debug,string.Format(StringTable.DecodedString315(),pdu.BlockNumber,pdu.IsLastBlock),StringTable.DecodedString310());
	}

	/// <summary>
	///     checks whether any Number appears more than once in list
	/// </summary>
	/// <param name="numbers"></param>
	/// <returns>
	///     true if an item appears more than once.
	/// </returns>
	private bool CheckGaps(List<int> numbers)
	{
		var duplicates=numbers.GroupBy(x=>x).Where(x=>x.Count()>1).Select(x=>x.Key).ToList();
		return duplicates.Count>0;
	}
	private static readonly NLog.Logger _Logger=NLog.LogManager.GetCurrentClassLogger();
	private List<BlockTransferHeader> accumulation=new List<BlockTransferHeader>();
}
}
