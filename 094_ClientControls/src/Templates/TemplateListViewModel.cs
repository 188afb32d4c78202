using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Client.Domain.Models;
using Client.Mvvm;
using Client.WallController;
using Core.Utility;

namespace Client.Controls.Templates
{
    /// <summary>
    /// Holds the templates of one wall, each wrapped in a template info, in the order the server gives them.
    /// </summary>
    public class TemplateListViewModel : ViewModelBase, ITemplateListViewModel
    {
        private readonly Func<ITemplateInfo> templateInfoFactory;
        private IWall wall;

        public TemplateListViewModel(Func<ITemplateInfo> templateInfoFactory)
        {
            ValueGuard.ThrowIfNull(templateInfoFactory, nameof(templateInfoFactory));
            this.templateInfoFactory = templateInfoFactory;
        }

        public ObservableCollection<ITemplateInfo> Templates { get; } = new ObservableCollection<ITemplateInfo>();

        public async Task InitialiseAsync(IWall wall)
        {
            ValueGuard.ThrowIfNull(wall, nameof(wall));
            this.wall = wall;
            await RefreshTemplateListAsync();
        }

        public void AddNewTemplate(ClientTemplate template)
        {
            ValueGuard.ThrowIfNull(template, nameof(template));
            var templateInfo = templateInfoFactory();
            templateInfo.Initialize(template);
            Templates.Add(templateInfo);
        }

        public void DeleteTemplate(ClientTemplate template)
        {
            ValueGuard.ThrowIfNull(template, nameof(template));
            var existing = Templates.FirstOrDefault(t => t.Template.TemplateId == template.TemplateId);
            if (existing != null)
            {
                Templates.Remove(existing);
            }
        }

        public ClientTemplate CreateDefaultTemplate(int rows, int columns, bool readOnly = false)
        {
            return new ClientTemplate(columns, rows) { IsReadOnlyDefaultTemplate = readOnly };
        }

        public async Task RefreshTemplateListAsync()
        {
            var service = wall?.Connection?.ServiceInstance;
            if (service == null)
            {
                return;
            }

            var templates = await service.GetTemplatesAsync();
            Templates.Clear();
            foreach (var template in templates)
            {
                AddNewTemplate(template);
            }
        }
    }
}
