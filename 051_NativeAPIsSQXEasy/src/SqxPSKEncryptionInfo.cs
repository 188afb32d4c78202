/*
 * Holds a key, its size and an initialisation vector that the caller sets, and sends them to the
 * stream handle only when UpdateEncryption is called; setting the properties alone makes no native
 * call.
 */
using NativeAPIs.ManagedSqx;
using NativeAPIs.SQXEasy.Interfaces;

namespace NativeAPIs.SQXEasy
{
    /// <summary>
    /// Provides a way to access functionalities of the Sqx PSK Encryption
    /// </summary>
    public class SqxPSKEncryptionInfo : ISqxPSKEncryptionInfo
    {
        /// <summary>
        /// The IV length passed to the native call is always this value, whatever the length of the
        /// IV array.
        /// </summary>
        private const int InitializationVectorByteLengthValue = 16;
        private readonly SqxManaged sqxApi;
        private readonly SqxSafeHandle handle;
        private byte[] key;
        private byte[] iv;
        private int keySize;

        /// <summary>
        /// Initializes a new instance of the SqxPSKEncryptionInfo class.
        /// </summary>
        public SqxPSKEncryptionInfo(SqxManaged sqxApi, SqxSafeHandle handle)
        {
            this.sqxApi = sqxApi;
            this.handle = handle;
            // KeySize stays zero until the caller sets it, and that zero is what UpdateEncryption
            // sends.
            this.keySize = 0;
        }

        public int KeySize
        {
            get => this.keySize;
            set => this.keySize = value;
        }

        public byte[] Key
        {
            get => this.key;
            set => this.key = value;
        }

        public byte[] IV
        {
            get => this.iv;
            set => this.iv = value;
        }

        public void UpdateEncryption()
        {
            // The key is set before the IV, each with its own native call on the same handle.
            this.sqxApi.SetPSKEncryptionKey(this.handle, this.key, this.keySize);
            this.sqxApi.SetPSKEncryptionIV(this.handle, this.iv, InitializationVectorByteLengthValue);
        }
    }
}
