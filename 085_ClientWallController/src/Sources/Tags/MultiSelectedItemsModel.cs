using Client.Domain.Sources;
using Client.Domain.Sources.Interfaces;
using Client.Mvvm.Commands;
using Client.ServiceReference;
using Client.WallController.Sources.Tags.Interfaces;
using Core.Language.Interface.Language;
using Core.Utility.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Client.WallController.Sources.Tags
{
	/// <summary>
	/// Handles operations relevant to fetching and operating on multiple selected sources
	/// </summary>
	public class MultiSelectedItemsModel
	{
		private readonly IMessageBoxWrapper messageBoxWrapper;
		private readonly ITranslate translate;

		/// <summary>
		/// Initializes an instance of <see cref="MultiSelectedItemsModel"/>
		/// </summary>
		/// <param name="messageBoxWrapper">Instance of <see cref="IMessageBoxWrapper"/></param>
		/// <param name="translate">Instance of <see cref="ITranslate"/></param>
		public MultiSelectedItemsModel(IMessageBoxWrapper messageBoxWrapper, ITranslate translate)
		{
			this.messageBoxWrapper = messageBoxWrapper;
			this.translate = translate;
			ToggleSelectionCommand = new RelayCommand<SourceDefinition>(ToggleSelectionOperation);
			DeleteSelectionCommand = new RelayCommand<IServiceProxy>(DeleteSelectedSources);
			SelectedItems = new ObservableCollection<ISourceDefinition>(new List<ISourceDefinition>());
		}

		/// <summary>
		/// Property of <see cref="SelectedItems">Selected Items</see>, that holds a list of <see cref="ISourceDefinition">Source Definitions</see> selected by user.
		/// </summary>
		public ObservableCollection<ISourceDefinition> SelectedItems { get; }

		/// <summary>
		/// Command that toggles the selection of a <see cref="ISourceDefinition">Source Definition</see>.
		/// </summary>
		public ICommand ToggleSelectionCommand { get; }

		/// <summary>
		/// Property of <see cref="DeleteSelectionCommand">Selected Items</see>, that holds the operations of deletion involving multiple sources
		/// </summary>
		public ICommand DeleteSelectionCommand { get; }
		
		/// <summary>
		/// Wall
		/// </summary>
		public IWall Wall { get; private set; }

		/// <summary>
		/// initialize multi select model to with response to wall
		/// </summary>
		/// <param name="wall">Wall</param>
		public void Initialise(IWall wall)
		{
			Wall = wall;

			Wall.UncheckSourceList += WallOnUncheckSourceList;
		}

		/// <summary>
		/// List of <see cref="ISourceDefinition" /> of Selected Sources
		/// </summary>
		/// <returns><see cref="ISourceDefinition">List of source definitions</see></returns>
		public List<ISourceDefinition> GetListOfDroppedItems()
		{
			List<ISourceDefinition> listOfDroppedItems = new List<ISourceDefinition>();
			listOfDroppedItems.AddRange(SelectedItems);
			Wall.UncheckSources();
			return listOfDroppedItems;
		}

		/// <summary>
		/// unCheck all other checkboxes
		/// </summary>
		public void ResetAllCheckboxes()
		{
			Wall.UncheckSources();
		}

		private bool ExistsInList(List<ISourceDefinition> list, ISourceDefinition info)
		{
			if (info == null)
			{
				return false;
			}

			return list.Any(s => s.SourceDefinitionId == info.SourceDefinitionId);
		}

		private void ToggleSelectionOperation(ISourceDefinition source)
		{
			if (source == null)
			{
				return;
			}

			if (ExistsInList(SelectedItems.ToList(), source))
			{
				ISourceDefinition itemToDelete = SelectedItems.FirstOrDefault(s => s.SourceDefinitionId == source.SourceDefinitionId);

				if (itemToDelete == null)
				{
					return;
				}

				SelectedItems.Remove(itemToDelete);
			}
			else
			{
				SelectedItems.Add(source);
			}
		}

		private void DeleteSelectedSources(IServiceProxy serviceProxy)
		{
			var deletableSources = SelectedItems.Where(s => s.IsDeletable).ToList();
			string message = this.translate.Element("SourceProperties", "0041", "Are you sure you want to delete the {0} selected sources? \nThis will close all windows containing the source.", deletableSources.Count);
			if (SelectedItems.Any(s => !s.IsDeletable))
			{
				message += this.translate.Element("SourceProperties", "0043", "\n{0} of the selected sources are not deletable.", SelectedItems.Count - deletableSources.Count);
			}
			string title = this.translate.Element("SourceProperties", "0042", "Delete Multiple Sources");
			MessageBoxResult result = messageBoxWrapper.Show(message, title, MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
			if (result == MessageBoxResult.No)
			{
				return;
			}

			foreach (ISourceDefinition source in deletableSources)
			{
				serviceProxy.DeleteSourceAsync(source.SourceDefinitionId);
			}

			ResetAllCheckboxes();
		}

		private void WallOnUncheckSourceList(object sender, EventArgs e)
		{
			SelectedItems.Clear();
		}
	}
}
