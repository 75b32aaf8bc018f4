using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Ralvenor.Libraries.Helpers;

namespace Core {
    internal class SecurityHeader {
        /// <remarks>
        /// 6.1.1.2 (Green Book) - Table 7
        /// </remarks>
        private const byte AuthenticationBit = 0x10;

        /// <remarks>
        /// 6.1.1.2 (Green Book) - Table 7
        /// </remarks>
        private const byte EncryptionBit = 0x20;

        /// <summary>
        /// The length of the invocation counter variable
        /// </summary>
        private const int InvocationCounterLength = 4;

        /// <summary>
        /// The security control  security suite property
        /// </summary>
        private SecurityLevel securityMode;

        /// <summary>
        /// The invocation counter property
        /// </summary>
        private UInt32 invocationCounter;

        /// <summary>
        /// Gets the array of bytes that is used to hold non security suite data, i.e. the invocation counter as 
        /// byte enumerate <see cref="UInt32"/>
        /// </summary>
        private Byte[] counterBytes;

        /// <summary>
        /// The security control bitwise value as captured(received)
        /// </summary>
        private Byte controlByte;

        public SecurityLevel SecurityMode {
            get { return securityMode; }
            protected set { securityMode = value; }
        }

        public uint InvocationCounter {
            get { return invocationCounter; }
            protected set { invocationCounter = value; }
        }

        public byte[] CounterBytes {
            get { return counterBytes; }
            protected set { counterBytes = value; }
        }

        public byte ControlByte {
            get { return controlByte; }
            protected set { controlByte = value; }
        }

        /// <summary>
        /// Decodes Security Control plus Invocation Counter from stream for security suite 0 and security suite 1
        /// </summary>    
        public void Decode(MemoryStream stream) {
            this.ControlByte = (byte)stream.ReadByte();
            this.SecurityMode = this.DecodeSecurityLevel(this.ControlByte);
            this.CounterBytes = new byte[InvocationCounterLength];
            stream.Read(this.CounterBytes, 0, InvocationCounterLength);
            this.InvocationCounter = BitConverter.ToUInt32(this.CounterBytes.Reverse().ToArray(), 0);
        }

        /// <summary>
        /// Decodes Security Suite 0 and 1 based on Security control bitwise value
        /// </summary>
        private SecurityLevel DecodeSecurityLevel(byte securityControlValue) {
            bool isAuthenticated = (securityControlValue & AuthenticationBit) == AuthenticationBit;
            bool isEncrypted = (securityControlValue & EncryptionBit) == EncryptionBit;
            if (isAuthenticated & isEncrypted)
                return SecurityLevel.AuthenticatedEncrypted;
            else if (isAuthenticated)
                return SecurityLevel.Authenticated;
            else if (isEncrypted)
                return SecurityLevel.Encrypted;
            else
                return SecurityLevel.None;
        }

        public enum SecurityLevel {
            None = 0,
            Authenticated = 1,
            Encrypted = 2,
            AuthenticatedEncrypted = 3,
        }
    }
}
