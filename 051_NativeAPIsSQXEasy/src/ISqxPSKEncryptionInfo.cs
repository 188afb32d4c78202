/*
 * Contract for pre-shared-key encryption settings: key size, key bytes, IV, and an update call.
 */
namespace NativeAPIs.SQXEasy
{
  public interface ISqxPSKEncryptionInfo
  {
    int KeySize { get; set; }

    byte[] Key { get; set; }

    byte[] IV { get; set; }

    void UpdateEncryption();
  }
}
