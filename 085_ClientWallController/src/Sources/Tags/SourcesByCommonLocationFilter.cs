/*
 * Keeps only sources stored in the globally shared media location and passes them to the shared
 * filter helper, with its flag set to true. The display name is looked up once, at construction,
 * under the SourceLocation section. The English default is used if no translation exists.
 */
using System.Collections.Generic;
using System.Linq;
using Client.Domain.Enums;
using Client.Domain.Sources.Interfaces;
using Client.WallController.Sources.Tags.Interfaces;
using Core.Language.Interface.Language;

namespace Client.WallController.Sources.Tags;

public class SourcesByCommonLocationFilter : ISourceFilterAction
{
    private readonly IFilterByHelper filterByHelper;

    public bool IsDefault { get; set; }
    public string FilterName { get; set; }

    private static readonly string LanguageSection = "SourceLocation";
    private static readonly string LanguageKey = "FilterGlobal";
    private static readonly string DefaultValue = "Sources in Global Library";

    public SourcesByCommonLocationFilter(ITranslate translation, IFilterByHelper filterByHelper)
    {
        this.filterByHelper = filterByHelper;
        FilterName = translation.Element(LanguageSection, LanguageKey, DefaultValue);
        IsDefault = false;
    }

    public List<ITreeNode> GetFilteredTreeNodes(List<ISourceDefinition> sources, List<ITreeNode> providerNodes)
    {
        // Only the sources list is checked here. The provider nodes go to the helper as they are.
        global::Core.Utility.ValueGuard.ThrowIfNull(sources, nameof(sources));

        var sourcesInThisLocation = sources.Where(s => s.SourceMediaLocation == MediaLocation.GlobalShared).ToList();
        return filterByHelper.GetFilteredTreeNodes(sourcesInThisLocation, providerNodes, true);
    }
}
