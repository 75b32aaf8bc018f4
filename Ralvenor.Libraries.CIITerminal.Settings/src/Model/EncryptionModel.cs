/*
 * Stores which authentication and encryption keys a meter uses, the keys as hex strings, and an
 * EncryptionType derived from the two flags. EncryptionType is never stored: it is computed on
 * every read and excluded from JSON, so only the flags and key strings are saved. Changing either
 * flag assigns EncryptionType, which raises that notification before the flag's own.
 */
using Newtonsoft.Json;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Ralvenor.Libraries.CIITerminal.Settings.Model
{
	public class EncryptionModel : INotifyPropertyChanged
	{
		public enum EncryptionTypes
		{
			None,
			AuthenticationOnly,
			EncryptionOnly,
			AuthenticationAndEncryption,
		}

		public event PropertyChangedEventHandler PropertyChanged;

		private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// The setter ignores the value it is given and only raises PropertyChanged. The flag
		/// setters assign it so that bindings refresh, and the getter always reports the state
		/// derived from the flags.
		/// </summary>
		[JsonIgnore]
		public EncryptionTypes EncryptionType { get => GetEncryptionType(); set { NotifyPropertyChanged(); } }

		private string _encryptionKeyHexString = string.Empty;
		private string _authenticationKeyHexString = string.Empty;
		private bool _isUsingEncryptionKey;
		private bool _isUsingAuthenticationKey;

		public bool IsUsingEncryptionKey
		{
			get => _isUsingEncryptionKey; 
			set 
			{
				if (value != _isUsingEncryptionKey)
				{
					_isUsingEncryptionKey = value;
					EncryptionType = GetEncryptionType();
					NotifyPropertyChanged(nameof(IsUsingEncryptionKey));
				}
			}
		}

		public string EncryptionKeyHexString
		{
			get => _encryptionKeyHexString; 
			set
			{
				if (value != _encryptionKeyHexString)
				{
					_encryptionKeyHexString = value;
					NotifyPropertyChanged(nameof(EncryptionKeyHexString));
				}
			}
		}

		public bool IsUsingAuthenticationKey
		{
			get => _isUsingAuthenticationKey; 
			set
			{
				if (value != _isUsingAuthenticationKey)
				{
					_isUsingAuthenticationKey = value;
					EncryptionType = GetEncryptionType();
					NotifyPropertyChanged(nameof(IsUsingAuthenticationKey));
				} 
			}
		}

		public string AuthenticationKeyHexString
		{
			get => _authenticationKeyHexString;
			set
			{
				if (value != _authenticationKeyHexString)
				{
					_authenticationKeyHexString = value;
					NotifyPropertyChanged(nameof(AuthenticationKeyHexString));
				}
			}
		}

		public EncryptionModel() { }

		public EncryptionModel(EncryptionModel copyFrom)
		{
			CopyData(copyFrom);
		}

		/// <summary>
		/// Copies through the public setters, so only values that differ raise events, and
		/// EncryptionType is notified again whenever a flag changes. A null source throws
		/// NullReferenceException.
		/// </summary>
		public void CopyData(EncryptionModel copyFrom)
		{
			IsUsingAuthenticationKey = copyFrom.IsUsingAuthenticationKey;
			AuthenticationKeyHexString = copyFrom.AuthenticationKeyHexString;
			IsUsingEncryptionKey = copyFrom.IsUsingEncryptionKey;
			EncryptionKeyHexString = copyFrom.EncryptionKeyHexString;
		}

		/// <summary>
		/// Maps the two flags to a type: authentication on with encryption off gives
		/// AuthenticationOnly, both on gives AuthenticationAndEncryption, encryption alone gives
		/// EncryptionOnly, and neither gives None.
		/// </summary>
		private EncryptionTypes GetEncryptionType()
		{
			if (IsUsingAuthenticationKey)
			{
				if (!IsUsingEncryptionKey)
				{
					return EncryptionTypes.AuthenticationOnly;
				}
				else
				{
					return EncryptionTypes.AuthenticationAndEncryption;
				}
			}

			if (!IsUsingEncryptionKey)
			{
				return EncryptionTypes.None;
			}
			else
			{
				return EncryptionTypes.EncryptionOnly;
			}
		}
	}
}
