using Client.Domain.Enums;
using Client.Domain.Sources.Interfaces;
using Client.WallController.Sources.Tags.Interfaces;
using Core.Language.Interface.Language;
using Core.Utility.Comparers;
using System.Collections.Generic;
using System.Linq;

namespace Client.WallController.Sources.Tags
{
	/// <summary>
	/// Provides helper methods for building filtered source tree nodes
	/// </summary>
	public class FilterByHelper : IFilterByHelper
	{
		private readonly ITranslate translate;
		private readonly Dictionary<string, string> translatedProviders;

		/// <summary>
		/// Initializes a new instance of the <see cref="FilterByHelper" /> class
		/// </summary>
		/// <param name="translate"></param>
		public FilterByHelper(ITranslate translate)
		{
			this.translate = translate;
			translatedProviders = new Dictionary<string, string>();
		}

		/// <summary>
		/// Takes a list of <see cref="ISourceDefinition" />s and organizes them by their <see cref="SourceDefinitionType" />. 
		/// </summary>
		/// <param name="sources">List of <see cref="ISourceDefinition"/>s</param>
		/// <param name="providerNodes">List of <see cref="ITreeNode"/>s</param>
		/// <param name="ignoreQuant">Boolean indicating whether to ignore quant sources</param>
		/// <returns>A list of <see cref="ITreeNode">tree nodes</see> by <see cref="Client.Domain.Enums.SourceDefinitionType" />.</returns>
		public List<ITreeNode> GetFilteredTreeNodes(List<ISourceDefinition> sources, List<ITreeNode> providerNodes, bool ignoreQuant)
		{
			List<ITreeNode> tagNodesList = new List<ITreeNode>();

			foreach (IGrouping<string, ISourceDefinition> providerSources in sources.GroupBy(s => s.SourceDefinitionType.ToString()).OrderBy(s => s.Key != SourceDefinitionType.Imported.ToString() ? 1 : 0).ThenBy(s => GetTranslatedProviderName(s.Key)).Where(i => !string.IsNullOrEmpty(i.Key)))
			{
				ProviderTreeNode providerNode = new ProviderTreeNode(providerSources.Key, providerNodes?.FirstOrDefault(x => x.NodeName == providerSources.Key));

				if (providerSources.All(q => q is IQuantSourceDefinition) && !ignoreQuant)
				{
					foreach (IGrouping<string, IQuantSourceDefinition> quantDesktopGroup in providerSources.OfType<IQuantSourceDefinition>().GroupBy(q => q.DesktopName).OrderBy(q => q.Key)) // add desktops to provider
					{
						TreeNode desktopNode = new TreeNode(quantDesktopGroup.Key);

						foreach (SourceTreeNode sourceNode in quantDesktopGroup.Select(quantSourceDefinition => new SourceTreeNode(quantSourceDefinition, false)).OrderByDescending(q => ((IQuantSourceDefinition) q.SourceDefinition).IsPinned).ThenBy(q => ((IQuantSourceDefinition) q.SourceDefinition).WindowTitle)) // add QuantSources to desktop
						{
							desktopNode.AddChildNode(sourceNode);
						}
						providerNode.AddChildNode(desktopNode);
					}

					tagNodesList.Add(providerNode);
					continue;
				}

				ITreeNode originalNode = providerNodes?.FirstOrDefault(x => x.NodeName == providerSources.Key);
				List<SourceTreeNode> sourceNodes = CreateSourceTreeNodesWithAttachedChildren(providerSources, providerNode, originalNode != null ? originalNode.ChildNodes.ToList() : null);
				foreach (SourceTreeNode sourceNode in sourceNodes.OrderBy(s => s.SourceDefinition.Name, new NaturalSort()))
				{
					providerNode.AddChildNode(sourceNode);
				}

				tagNodesList.Add(providerNode);
			}

			return tagNodesList;
		}

		/// <summary>
		/// Takes a list of <see cref="ISourceDefinition"/> and creates <see cref="SourceTreeNode">Source Tree Nodes</see> to display
		/// in three. For each source definition, the method checks if that source definition is a parent in the sourcedefinition list.
		/// If yes, it checks for existence of child sources. If child sources exist, it creates the source tree nodes and attach them as child nodes.
		/// The child nodes of the <see cref="SourceTreeNode"/> are of type <see cref="SourceTreeNode"/>.
		/// </summary>
		/// <param name="providerSources"> List of <see cref="ISourceDefinition"/> sources of a provider</param>
		/// <param name="parentTreeNode">Instance of <see cref="ITreeNode"/></param>
		/// <param name="originalNodes">List of <see cref="ITreeNode"/></param>
		/// <returns>A list of <see cref="SourceTreeNode">Source Tree Nodes</see>.</returns>
		public List<SourceTreeNode> CreateSourceTreeNodesWithAttachedChildren(IGrouping<string,ISourceDefinition> providerSources,ITreeNode parentTreeNode, List<ITreeNode> originalNodes)
		{
			var sourceTreeNodesWithAttachedChildren = new List<SourceTreeNode>();
			var originalSourceNodes = new List<SourceTreeNode>();
			if (originalNodes != null)
			{
				foreach (var treeNode in originalNodes)
				{
					if (treeNode is SourceTreeNode sourceTreeNode)
					{
						originalSourceNodes.Add(sourceTreeNode);
					}
				}
			}

			foreach (var sourceDefinition in providerSources)
			{
				if (sourceDefinition.ParentSource != null) continue;
				//find the parent tree node in the original node list that represents the source
				var originalNode = originalSourceNodes?.FirstOrDefault(x => x.SourceDefinition.SourceDefinitionId == sourceDefinition.SourceDefinitionId);
				var isNodeExpanded = originalNode?.IsExpanded ?? false;
				var sourceTreeNode = new SourceTreeNode(sourceDefinition,isNodeExpanded);
				var sourceChildren = new List<ISourceDefinition>();

				foreach (var sChild in providerSources)
				{
					if (sChild.ParentSource != null && sChild.ParentSource.SourceDefinitionId == sourceDefinition.SourceDefinitionId)
					{
						sourceChildren.Add(sChild);
					}
				}

				if (sourceChildren.Any())
				{
					foreach (var sourceNode in sourceChildren.OrderBy(s => s.Name, new NaturalSort()).Select(x => new SourceTreeNode(x,false)))
					{
						sourceTreeNode.AddChildNode(sourceNode);
					}
				}
				sourceTreeNodesWithAttachedChildren.Add(sourceTreeNode);
			}

			return sourceTreeNodesWithAttachedChildren;
		}
		
		private string GetTranslatedProviderName(string name)
		{
			if (translatedProviders.ContainsKey(name))
			{
				return translatedProviders[name];
			}

			var translation = translate.Element($"Providers", name, name);

			translatedProviders.Add(name, translation);

			return translation;
		}
	}
}
