/*
 * Decodes a general-glo-ciphering APDU and recovers its plain payload with AES-GCM. Decode reads
 * the tag byte, the system title envelope and the ciphered payload, in that order. GetPlainPayload
 * then picks the GCM input for the security level. It builds the nonce from the system title and
 * invocation counter, and the additional authenticated data from the control byte and
 * authentication key, then calls Decipher. Decipher records AuthResult and throws when a tag check
 * fails. BuildNonce and the payload steps read SystemTitle and CipheredPayload, so Decode must run
 * first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Core;
using StringData;
using Ralvenor.Drivers.CII.Layer.DLMS;
using Ralvenor.Drivers.CII.Layer.DLMS.Helpers;
using Ralvenor.Drivers.CII.Model;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Parameters;
using Ralvenor.Libraries.Helpers;
using Ralvenor.Drivers.CII.Helpers;
using SecurityLevel = Core.SecurityHeader.SecurityLevel;

namespace DlmsReceiving
{

internal class GloCipheringPdu : PduBase
{
	/// <summary>
	/// Nonce length in bytes. BuildNonce refuses any other sum of system title and counter lengths;
	/// an 8-byte title plus a 4-byte counter gives 12. GetSetPlainText also appends this many pad
	/// bytes.
	/// </summary>
	private const int NonceLength=12;
	private const string PduName="CIPH_PDU";
	/// <summary>
	/// Supplies the encryption and authentication keys. It is set only by the constructor and read
	/// on every Decode that deciphers.
	/// </summary>
	private DlmsSettingsEncryption _encryption;

	public ApduEnvelope SystemTitle { get; protected set; }
	public CipheredPayload CipheredPayload { get; protected set; }
	public List<byte> Payload { get; protected set; }
	/// <summary>
	/// Set only inside Decipher, so it keeps its default value when the security level is None.
	/// </summary>
	public AuthCheckResultType AuthResult { get; protected set; }

	private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
	public GloCipheringPdu(DlmsSettingsEncryption encryption)
	{
		this._encryption=encryption;
	}
	public override void Decode(byte[] data)
	{
		Logger.Write(NLog.LogLevel.Debug, StringTable.DecodedString281(), StringTable.DecodedString282());
		var stream=new MemoryStream(data);
		// The first byte must be the general-glo-ciphering tag. The cast turns end of stream (-1)
		// into 0xFF before the comparison.
		if((byte)stream.ReadByte()!=(byte)CommandTypeTags.GeneralGloCiphering)
		{
			throw new Ralvenor.Drivers.CII.Layer.DLMS.Helpers.DlmsPduException(
				StringTable.DecodedString283(), string.Format(StringTable.DecodedString284(), (byte)CommandTypeTags.GeneralGloCiphering));
		}
		// The system title and ciphered payload follow the tag back to back, so they are decoded
		// from the same stream in this order.
		SystemTitle=new ApduEnvelope();
		SystemTitle.Decode(stream);
		CipheredPayload=new CipheredPayload();
		CipheredPayload.Decode(stream);
		// These debug entries are written before any deciphering, so they appear even when
		// deciphering throws.
		Logger.Write(NLog.LogLevel.Debug, StringTable.DecodedString285()+BitConverter.ToString(SystemTitle.EncodedValue.ByteValue), StringTable.DecodedString282());
		Logger.Write(NLog.LogLevel.Debug, StringTable.DecodedString286()+BitConverter.ToString(CipheredPayload.EncodedValue.ByteValue), StringTable.DecodedString282());
		Logger.Write(NLog.LogLevel.Debug, string.Format(StringTable.DecodedString287(), GetControlByteDescription(CipheredPayload.Header.SecurityMode)), StringTable.DecodedString282());
		// Deciphering runs only after both parts are decoded, because the nonce and the
		// authenticated data are built from them.
		Payload=GetPlainPayload().ToList();
	}
	private byte[] GetPlainPayload()
	{
		SecurityLevel securityOption=CipheredPayload.Header.SecurityMode;
		// With no security the payload bytes are returned as they are, with no key check and no
		// cipher work.
		if(securityOption==SecurityLevel.None)
			return CipheredPayload.GetCiphertext();
		// Every other level needs an encryption key; a null or empty key stops decoding before the
		// cipher is set up.
		if(_encryption.EncryptionKey==null||_encryption.EncryptionKey.Count()==0)
			throw new ApplicationException(StringTable.DecodedString288());
		byte[] ciphered_text=new byte[0];
		switch(securityOption)
		{
		case SecurityLevel.Encrypted:
		{
			// Twelve zero bytes are appended where 96-bit GCM decryption expects its tag. For this
			// level the tag outcome becomes AuthDisabled, so it does not stop the result.
			ciphered_text=GetSetPlainText(CipheredPayload.GetPlaintext(),0);
			break;
		}
		case SecurityLevel.Authenticated:
			// Only the tag goes through GCM. With no ciphertext, the cipher just checks the tag
			// against the authenticated data, which carries the plaintext.
			ciphered_text=CipheredPayload.GetAuthenticationTag();
			break;
		case SecurityLevel.AuthenticatedEncrypted:
			ciphered_text=CipheredPayload.GetCiphertext();
			break;
		default:
			throw new NotImplementedException(string.Format(StringTable.DecodedString289(), securityOption));
		}
		var initialization_vector=BuildNonce();
		var additional_authentication_data=ComputeAuthenticationData(CipheredPayload);
		byte[] decipheredData=Decipher(ciphered_text,_encryption.EncryptionKey,initialization_vector,
			additional_authentication_data,securityOption);
		// Authenticated returns the transmitted plaintext, because the GCM output holds no data in
		// that case. The other two levels return what the cipher produced.
		switch(securityOption)
		{
		case SecurityLevel.Encrypted:
			return decipheredData;
		case SecurityLevel.AuthenticatedEncrypted:
			return decipheredData;
		case SecurityLevel.Authenticated:
			return CipheredPayload.GetPlaintext();
		default:
			throw new NotImplementedException(string.Format(StringTable.DecodedString290(), securityOption));
		}
	}
	private byte[] Decipher(byte[] encryptedData,byte[] key,byte[] initializationVector,byte[] authenticationHeader,SecurityLevel securityOption)
	{
		// Tag length in bits (12 bytes), passed to AeadParameters.
		int TAG_SIZE=96;
		var cipher=new GcmBlockCipher(new AesEngine());
		var parameters=new AeadParameters(new KeyParameter(key),TAG_SIZE,initializationVector,authenticationHeader);
		// false puts the cipher into decryption mode.
		cipher.Init(false,parameters);
		// For decryption the output size leaves out the trailing tag bytes; 32 input bytes with a
		// 12-byte tag leave room for 20.
		int outputSize=cipher.GetOutputSize(encryptedData.Length);
		byte[] plainTextBytes=new byte[outputSize];
		// ProcessBytes holds back the tail bytes that may be the tag. The count it wrote becomes
		// the offset where DoFinal continues.
		int outputLength=cipher.ProcessBytes(encryptedData,0,encryptedData.Length,plainTextBytes,0);
		// AuthResult is set before the trace log is built, so the log shows the check outcome.
		bool verify=VerifyCipher(cipher,plainTextBytes,outputLength);
		AuthResult=createAuthCheckResult(securityOption,verify);
		var stringOutput=new StringBuilder();
		stringOutput.AppendLine(StringTable.DecodedString291()+BitConverter.ToString(initializationVector));
		stringOutput.AppendLine(StringTable.DecodedString293()+BitConverter.ToString(encryptedData));
		stringOutput.AppendLine(StringTable.DecodedString295()+BitConverter.ToString(plainTextBytes));
		stringOutput.AppendLine(string.Format(StringTable.DecodedString296(),AuthResult));
		stringOutput.Append(string.Format(StringTable.DecodedString297(),outputSize,outputLength,plainTextBytes.Length));
		Logger.Write(NLog.LogLevel.Trace,stringOutput.ToString(),StringTable.DecodedString282());
		// Only the authenticated levels can reach CheckFailed. The buffer is zeroed before
		// throwing, so it holds no deciphered bytes afterwards.
		if(AuthResult==AuthCheckResultType.CheckFailed)
		{
			Array.Clear(plainTextBytes,0,plainTextBytes.Length);
			throw new Ralvenor.Drivers.CII.Layer.DLMS.Helpers.DlmsPduException(
				string.Format("Authentication tag check failed for security level {0}.",securityOption));
		}
		return plainTextBytes;
	}
	private bool VerifyCipher(GcmBlockCipher cipher,byte[] plainTextBytes,int outputLength)
	{
		try
		{
			// DoFinal writes the rest of the output after the bytes ProcessBytes wrote, and throws
			// when the tag does not match. Any exception counts as a failed check.
			cipher.DoFinal(plainTextBytes,outputLength);
			return true;
		}
		catch(Exception)
		{
			return false;
		}
	}
	/// <summary>
	/// The nonce is the system title bytes followed by the invocation counter bytes, and their
	/// lengths must add up to NonceLength.
	/// </summary>
	public byte[] BuildNonce()
	{
		byte[] systemTitle=this.SystemTitle.EncodedValue.ByteValue;
		byte[] invocationCounter=this.CipheredPayload.Header.CounterBytes;
		int length=systemTitle.Length+invocationCounter.Length;
		if(length!=NonceLength)
			throw new Ralvenor.Drivers.CII.Layer.DLMS.Helpers.DlmsPduException(
				StringTable.DecodedString298(), string.Format(StringTable.DecodedString299(),NonceLength,length));
		byte[] iv=new byte[length];
		Buffer.BlockCopy(systemTitle,0,iv,0,systemTitle.Length);
		Buffer.BlockCopy(invocationCounter,0,iv,systemTitle.Length,
			invocationCounter.Length);
		return iv;
	}
	private byte[] ComputeAuthenticationData(CipheredPayload content)
	{
		var auth=new List<byte>();
		// For both authenticated levels the data starts with the control byte and the
		// authentication key. Authenticated also appends the plaintext, since that data is not
		// enciphered. Encrypted uses no authenticated data.
		switch(content.Header.SecurityMode)
		{
		case SecurityLevel.Encrypted:
			return new byte[0];
		case SecurityLevel.Authenticated:
			auth.Add(content.Header.ControlByte);
			auth.AddRange(_encryption.AuthenticationKey);
			auth.AddRange(content.GetPlaintext());
			return auth.ToArray();
		case SecurityLevel.AuthenticatedEncrypted:
			auth.Add(content.Header.ControlByte);
			auth.AddRange(_encryption.AuthenticationKey);
			return auth.ToArray();
		default:
			throw new NotImplementedException(string.Format(StringTable.DecodedString300(), content.Header.SecurityMode));
		}
	}
	private byte[] GetSetPlainText(byte[] plaintext_bytes,byte padding=(byte)0)
	{
		// The result length is the input length plus NonceLength; 20 bytes become 32, with the
		// last 12 set to the padding value.
		int p_blocks=plaintext_bytes.Length+NonceLength;
		byte[] padded_plainText=(
			from x in Enumerable.Repeat(padding,p_blocks)
			select x).ToArray();
		Buffer.BlockCopy(plaintext_bytes,0,padded_plainText,0,plaintext_bytes.Count());
		return padded_plainText;
	}
	private AuthCheckResultType createAuthCheckResult(SecurityLevel securityControlByte, bool OutputVerify)
	{
		// Encrypted input carries padding in place of a tag, so the verify outcome is ignored.
		// None never gets here, because GetPlainPayload returns early for it.
		switch(securityControlByte)
		{
		case SecurityLevel.Encrypted:
			return AuthCheckResultType.AuthDisabled;
		case SecurityLevel.Authenticated:
		case SecurityLevel.AuthenticatedEncrypted:
			if(!OutputVerify)
				return AuthCheckResultType.CheckFailed;
			return AuthCheckResultType.CheckPassed;
		default:
			throw new NotImplementedException(string.Format(StringTable.DecodedString290(),securityControlByte));
		}
	}
	/// <summary>
	/// Used only for the debug log; an unknown level gets a fallback text instead of an exception.
	/// </summary>
	private Object GetControlByteDescription(SecurityLevel control)
	{
		switch(control)
		{
		case SecurityLevel.None:
			return StringTable.DecodedString301();
		case SecurityLevel.Encrypted:
			return StringTable.DecodedString302();
		case SecurityLevel.Authenticated:
			return StringTable.DecodedString303();
		case SecurityLevel.AuthenticatedEncrypted:
			return StringTable.DecodedString304();
		default:
			return StringTable.DecodedString305();
		}
	}
}
}
