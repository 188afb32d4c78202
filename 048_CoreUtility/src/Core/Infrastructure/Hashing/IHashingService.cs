/*
 * Contract for turning a message string into a hash string.
 */
namespace Core.Infrastructure.Hashing
{
	public interface IHashingService
	{
		string GenerateHash(string message);
	}
}
