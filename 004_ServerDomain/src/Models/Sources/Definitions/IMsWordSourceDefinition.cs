namespace Server.Domain.Models.Sources.Definitions
{
	public interface IMsWordSourceDefinition : IFileBasedSourceDefinition
	{
	}
}
