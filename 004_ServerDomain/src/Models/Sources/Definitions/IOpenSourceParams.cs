namespace Server.Domain.Models.Sources.Definitions
{
	public interface IOpenSourceParams
	{
	}
}
