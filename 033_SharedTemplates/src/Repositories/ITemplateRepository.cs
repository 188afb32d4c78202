/*
 * Contract exposing the read-only observable template collection, the same property that
 * BaseTemplateRepository provides.
 */
using System.Collections.ObjectModel;
using Server.Domain.Models.Templates;

namespace Shared.Templates.Repositories
{
    public interface ITemplateRepository
    {
        ReadOnlyObservableCollection<Template> Templates { get; }
    }
}
