using System.Collections.Generic;
using System.Linq;
using Client.Domain.Sources.Interfaces;
using Client.WallController.Sources.Tags.Interfaces;
using Core.Language.Interface.Language;
using Core.Utility;

namespace Client.WallController.Sources.Tags
{
	/// <summary>
	/// Implementation for getting filtered tree nodes based on Location
	/// </summary>
	public class SourcesByLocationFilter : ISourceFilterAction
	{
		private readonly IFilterByHelper filterByHelper;
		private readonly string unknownItemString;

		/// <summary>
		/// Instance of <see cref="SourcesByLocationFilter"/>
		/// </summary>
		/// <param name="translation"></param>
		/// <param name="filterByHelper">Instance of <see cref="IFilterByHelper"/></param>
		public SourcesByLocationFilter(ITranslate translation, IFilterByHelper filterByHelper)
		{
			this.filterByHelper = filterByHelper;
			ValueGuard.ThrowIfNull(translation, "translation");

			FilterName = translation.Element("SourceTagging", "SearchByLocation", "Location");
			unknownItemString = translation.Element("SourceTagging", "SourcesByTypeUnknown", "Unknown");
			
			IsDefault = false;
		}
		
		/// <summary>
		/// States whether this is the filter action to be used by default
		/// </summary>
		public bool IsDefault { get; }

		/// <summary>
		/// Name of this Filter
		/// </summary>
		public string FilterName { get; }

		/// <summary>
		/// Gets <see cref="ITreeNode">TreeNodes</see> filtered by location
		/// </summary>
		/// <param name="sources">List of <see cref="ISourceDefinition"/>s</param>
		/// <param name="providerNodes">List of provider <see cref="ITreeNode"/>s</param>
		/// <returns></returns>
		public List<ITreeNode> GetFilteredTreeNodes(List<ISourceDefinition> sources, List<ITreeNode> providerNodes)
		{
			ValueGuard.ThrowIfNull(sources, "sources");

			List<ITreeNode> ret = new List<ITreeNode>();

			foreach (IGrouping<string, ISourceDefinition> locationGroup in sources.Where(s => !(s is IQuantSourceDefinition)).GroupBy(source => source.LocationTag?.Name ?? this.unknownItemString).OrderBy(x => x.Key))
			{
				TreeNode locationNode = new TreeNode(locationGroup.Key);

				ITreeNode originalNode = providerNodes?.FirstOrDefault(x => x.NodeName == locationGroup.Key);
				List<SourceTreeNode> sourceNodes = this.filterByHelper.CreateSourceTreeNodesWithAttachedChildren(locationGroup, locationNode, originalNode != null ? originalNode.ChildNodes.ToList() : null);
				foreach (SourceTreeNode sourceNode in sourceNodes)
				{
					locationNode.AddChildNode(sourceNode);
				}

				ret.Add(locationNode);
			}

			// quant source infos
			List<IGrouping<string, IQuantSourceDefinition>> quantDesktopGroups = sources.OfType<IQuantSourceDefinition>().GroupBy(quantSource => quantSource.DesktopName).ToList();
			if (quantDesktopGroups.Any())
			{
				ProviderTreeNode providerNodeQuant = new ProviderTreeNode("QuantProvider", providerNodes?.FirstOrDefault(x => x.NodeName == "QuantProvider")); // provider

				foreach (IGrouping<string, IQuantSourceDefinition> quantDesktopGroup in quantDesktopGroups) // add desktops to provider
				{
					TreeNode desktopNode = new TreeNode(quantDesktopGroup.Key);
					foreach (SourceTreeNode sourceTreeNode in quantDesktopGroup.Select(quantSourceInfo => new SourceTreeNode(quantSourceInfo, false))) // add sources to desktop
					{
						desktopNode.AddChildNode(sourceTreeNode);
					}

					providerNodeQuant.AddChildNode(desktopNode);
				}

				ret.Add(providerNodeQuant);
			}

			return ret;
		}
	}
}
