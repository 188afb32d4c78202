using System.Security.Cryptography;
using System.Text;

namespace Core.Infrastructure.Hashing
{
    /// <summary>
    /// Hashes a message with SHA-256 and gives the hash as lower-case hexadecimal text.
    /// </summary>
    public class HashingService : IHashingService
    {
        public string GenerateHash(string message)
        {
            using (var sha256 = SHA256.Create())
            {
                var hash = sha256.ComputeHash(Encoding.UTF8.GetBytes(message));
                var builder = new StringBuilder(hash.Length * 2);
                foreach (var b in hash)
                {
                    builder.Append(b.ToString("x2"));
                }

                return builder.ToString();
            }
        }
    }
}
