/*
 * Keeps an in-memory, observable set of templates for derived repositories, filled from
 * ITemplateDataService and then changed through add, update and delete calls. One lock guards
 * every change to the inner collection, and callers see that collection only through the read-only
 * wrapper. Add and update find templates by Name, while delete finds them by Id. None of the add,
 * update or delete methods writes anything back to the data service.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Core.Utility;
using Server.Domain.Models.Templates;
using Shared.Templates.Exceptions;
using Shared.Templates.Services;

namespace Shared.Templates.Repositories
{
    public abstract class BaseTemplateRepository
    {
        private readonly object sourcesSyncObj = new object();
        private readonly ObservableCollection<Template> templates = new ObservableCollection<Template>();

        protected BaseTemplateRepository(ITemplateDataService templateDataService)
        {
            this.TemplateDataService = templateDataService;
            // The wrapper reflects every later change to templates, so observers of Templates see
            // adds and removes as they happen.
            this.Templates = new ReadOnlyObservableCollection<Template>(this.templates);
        }

        public ReadOnlyObservableCollection<Template> Templates { get; }

        protected ITemplateDataService TemplateDataService { get; }

        public virtual async Task InitialiseAsync()
        {
            // The fetch runs outside the lock, and only the adds are locked; loaded templates are
            // appended to whatever is already held, and nothing is cleared first.
            var batch = await this.TemplateDataService.GetAllTemplatesAsync();

            lock (this.sourcesSyncObj)
            {
                foreach (var Template in batch)
                {
                    this.templates.Add(Template);
                }
            }
        }

        public void AddTemplate(Template addedTemplate)
        {
            ValueGuard.ThrowIfNull(addedTemplate, nameof(addedTemplate));

            lock (this.sourcesSyncObj)
            {
                // The name match uses string.Equals, so it is case-sensitive: 'Grid' and 'grid'
                // can both be added.
                if (this.templates.FirstOrDefault(l => l.Name.Equals(addedTemplate.Name)) != null)
                {
                    throw new TemplateAlreadyExistsException();
                }
                this.templates.Add(addedTemplate);
            }
        }

        public void UpdateTemplate(Template updatedTemplate)
        {
            ValueGuard.ThrowIfNull(updatedTemplate, nameof(updatedTemplate));

            lock (this.sourcesSyncObj)
            {
                var existingTemplate = this.templates.FirstOrDefault(x => x.Name.Equals(updatedTemplate.Name));
                if (existingTemplate == null)
                {
                    throw new TemplateNotFoundException(updatedTemplate.Name);
                }
                // Remove then Add puts the replacement at the end of the collection, so observers
                // get a remove followed by an add rather than an in-place replace.
                this.templates.Remove(existingTemplate);
                this.templates.Add(updatedTemplate);
            }
        }

        public virtual void DeleteTemplate(Template deletedTemplate)
        {
            ValueGuard.ThrowIfNull(deletedTemplate, nameof(deletedTemplate));

            lock (this.sourcesSyncObj)
            {
                if (this.templates.All(x => x.Id != deletedTemplate.Id))
                {
                    throw new TemplateNotFoundException(deletedTemplate.Id);
                }
                this.templates.Remove(deletedTemplate);
            }
        }
    }
}
