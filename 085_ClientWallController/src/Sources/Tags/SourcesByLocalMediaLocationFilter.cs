/*
 * Keeps only sources whose media location is local to the server and passes them to the shared
 * filter helper, with its flag set to true. The translated filter name is fixed at construction,
 * and IsDefault is read-only and false.
 */
using System.Collections.Generic;
using System.Linq;
using Client.Domain.Enums;
using Client.Domain.Sources.Interfaces;
using Client.WallController.Sources.Tags.Interfaces;
using Core.Language.Interface.Language;

namespace Client.WallController.Sources.Tags;

public class SourcesByLocalMediaLocationFilter : ISourceFilterAction
{
    private readonly IFilterByHelper filterByHelper;
    public bool IsDefault { get; }
    public string FilterName { get; }

    public SourcesByLocalMediaLocationFilter(ITranslate translation, IFilterByHelper filterByHelper)
    {
        this.filterByHelper = filterByHelper;
        FilterName = translation.Element("SourceLocation", "FilterLocal", "Sources in Wall Library");
        IsDefault = false;
    }
    public List<ITreeNode> GetFilteredTreeNodes(List<ISourceDefinition> sources, List<ITreeNode> providerNodes)
    {
        // A null source list throws. An empty one reaches the helper with no matches.
        global::Core.Utility.ValueGuard.ThrowIfNull(sources, nameof(sources));

        var sourcesInThisLocation = sources.Where(s => s.SourceMediaLocation == MediaLocation.LocalToServer).ToList();
        return filterByHelper.GetFilteredTreeNodes(sourcesInThisLocation, providerNodes, true);
    }
}
