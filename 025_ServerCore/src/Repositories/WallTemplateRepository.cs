using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Core.Utility;
using NLog;
using Server.Domain.Models.Templates;
using Shared.Templates.Services;

namespace Server.Core.Repositories
{
    /// <summary>
    /// Holds the wall's templates, as read from the template data service, in memory.
    /// </summary>
    public class WallTemplateRepository : IWallTemplateEditableRepository
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
        private readonly ObservableCollection<Template> templates = new ObservableCollection<Template>();
        private readonly object synchronisationObject = new object();
        private readonly ITemplateDataService templateDataService;

        public WallTemplateRepository(ITemplateDataService templateDataService)
        {
            this.templateDataService = templateDataService;
            Templates = new ReadOnlyObservableCollection<Template>(templates);
        }

        #region IWallTemplateRepository implementation

        public ReadOnlyObservableCollection<Template> Templates { get; }

        public async Task InitialiseAsync()
        {
            var allTemplates = await templateDataService.GetAllTemplatesAsync();

            lock (synchronisationObject)
            {
                templates.Clear();
                foreach (var template in allTemplates)
                {
                    templates.Add(template);
                }
            }

            Logger.Debug($@"Wall template repository initialised with {templates.Count} templates");
        }

        #endregion

        #region IWallTemplateEditableRepository implementation

        public Task AddTemplateAsync(Template template)
        {
            ValueGuard.ThrowIfNull(template, nameof(template));

            lock (synchronisationObject)
            {
                templates.Add(template);
            }

            return Task.CompletedTask;
        }

        public Task DeleteTemplateAsync(Template template)
        {
            ValueGuard.ThrowIfNull(template, nameof(template));

            lock (synchronisationObject)
            {
                var existing = templates.FirstOrDefault(t => t.Id.Equals(template.Id));
                if (existing != null)
                {
                    templates.Remove(existing);
                }
            }

            return Task.CompletedTask;
        }

        public Task UpdateTemplateAsync(Template template)
        {
            ValueGuard.ThrowIfNull(template, nameof(template));

            lock (synchronisationObject)
            {
                var existing = templates.FirstOrDefault(t => t.Id.Equals(template.Id));
                if (existing == null)
                {
                    templates.Add(template);
                }
                else
                {
                    templates[templates.IndexOf(existing)] = template;
                }
            }

            return Task.CompletedTask;
        }

        #endregion
    }
}
