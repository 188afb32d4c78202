namespace Server.Domain.Models.Sources.Definitions.Interfaces
{
	public interface IImageSourceDefinition : IFileBasedSourceDefinition
	{
	}
}
