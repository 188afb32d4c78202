/*
 * Describes a URI-based source that also records which browser control type renders it.
 */
namespace Server.Domain.Models.Sources.Definitions
{
	using Enums;

	public interface IWebSourceDefinition : IUriBasedSourceDefinition, ISourceDefinition
	{
		DefinitionBrowserControlType BrowserControlType { get; set; }
	}
}
