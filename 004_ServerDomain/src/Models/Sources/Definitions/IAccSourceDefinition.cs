namespace Server.Domain.Models.Sources.Definitions
{
	public interface IAccSourceDefinition : IFileBasedSourceDefinition
	{
	}
}
