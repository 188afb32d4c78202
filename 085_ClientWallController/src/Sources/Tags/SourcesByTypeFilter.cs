using System.Collections.Generic;
using Client.Domain.Sources.Interfaces;
using Client.WallController.Sources.Tags.Interfaces;
using Core.Language.Interface.Language;
using Core.Utility;

namespace Client.WallController.Sources.Tags
{

	/// <summary>
	/// Implementation for getting filtered tree nodes based on type
	/// </summary>
	public class SourcesByTypeFilter : ISourceFilterAction
	{
		private readonly IFilterByHelper filterByHelper;

		/// <summary>
		/// Initializes an instance of <see cref="SourcesByTypeFilter"/>
		/// </summary>
		/// <param name="translation">Instance of <see cref="ITranslate"/></param>
		/// <param name="filterByHelper">Instance of <see cref="IFilterByHelper"/></param>
		public SourcesByTypeFilter(ITranslate translation, IFilterByHelper filterByHelper)
		{
			this.filterByHelper = filterByHelper;
			ValueGuard.ThrowIfNull(translation, "translation");

			FilterName = translation.Element("SourceTagging", "SearchByType", "Type");

			IsDefault = true;
		}

		///<inheritdoc />
		public bool IsDefault { get; }

		///<inheritdoc />
		public string FilterName { get; }

		///<inheritdoc />
		public List<ITreeNode> GetFilteredTreeNodes(List<ISourceDefinition> sources, List<ITreeNode> providerNodes)
		{
			return this.filterByHelper.GetFilteredTreeNodes(sources,providerNodes, false);
		}
	}
}
