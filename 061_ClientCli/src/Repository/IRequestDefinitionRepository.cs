/*
 * Declares a store of request definitions, listed read-only, looked up by string name, and added
 * to.
 */
using System.Collections.Generic;
using Client.Cli.Definitions;

namespace Client.Cli.Repository
{
    public interface IRequestDefinitionRepository
    {
        IReadOnlyCollection<RequestDefinition> Items { get; }
        RequestDefinition this[string definitionName] { get; }
        void Add(RequestDefinition definition);
    }
}
