/*
 * Translates between domain Templates and stored TemplateData records, using
 * ITemplateDataServiceHelper for storage and ITemplateFactory to build Templates from records. A
 * new save gets a fresh Guid, is checked for a name clash, written, then read back by that Guid.
 * An update deletes every record with the template's Guid and writes a fresh one, while a delete
 * removes every record with the template's name. The find-by-id lookup returns null when it does
 * not get exactly one record, rather than throwing.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Utility;
using Core.Utility.Interfaces;
using Server.Domain.Models.Templates;
using Server.Domain.Models.Windows;
using Shared.Templates.Exceptions;
using Shared.Templates.Factories;
using Shared.Templates.Models;

namespace Shared.Templates.Services
{
    public class TemplateDataService : ITemplateDataService
    {
        private readonly ITemplateFactory templateFactory;
        private readonly IGuidGenerator guidGenerator;
        private readonly ITemplateDataServiceHelper templateDataServiceHelper;

        public TemplateDataService(IGuidGenerator guidGenerator, ITemplateDataServiceHelper templateDataServiceHelper, ITemplateFactory templateFactory)
        {
            this.templateFactory = templateFactory;
            this.guidGenerator = guidGenerator;
            this.templateDataServiceHelper = templateDataServiceHelper;
        }

        public async Task<List<Template>> GetAllTemplatesAsync()
        {
            var templateDatas = await this.templateDataServiceHelper.GetAllTemplateData();
            var templateList = new List<Template>();
            // Each record becomes one Template in the helper's order; an empty store gives an
            // empty list.
            foreach (var templateData in templateDatas)
            {
                templateList.Add(this.templateFactory.TemplateFromTemplateData(templateData));
            }
            return templateList;
        }

        public async Task<Template> SaveNewTemplateAsync(Template template)
        {
            ValueGuard.ThrowIfNull(template, nameof(template));

            // The caller's template gets the new Id before the name check, so the object is
            // changed even when the check throws.
            template.Id = this.guidGenerator.GetGuid();

            // Any stored record with the same exact name counts as a clash, whatever its Guid.
            var exisatingUserTemplates = await this.FindTemplateByName(template.Name);
            if (exisatingUserTemplates != null)
            {
                throw new TemplateAlreadyExistsException();
            }

            await this.WriteTemplateAsync(template);

            // The result is rebuilt from storage rather than being the object passed in; if the
            // read-back finds anything other than exactly one record, null is returned.
            return await this.FindTemplateByIdAsync(template.Id);
        }

        public async Task UpdateExistingTemplateAsync(Template template)
        {
            ValueGuard.ThrowIfNull(template, nameof(template));

            template.Id = template.Id;
            // All records sharing the Guid are deleted first because WriteTemplateAsync stores a
            // new record with no document id. Without this step, records would pile up and
            // FindTemplateByIdAsync, which needs exactly one, would return null. If none exist,
            // the update simply writes a new record.
            var existingTemplateData = await this.templateDataServiceHelper.GetTemplateDataById(template.Id);
            foreach (var templateDatum in existingTemplateData)
            {
                await this.templateDataServiceHelper.DeleteTemplate(templateDatum.Id);
            }

            await this.WriteTemplateAsync(template);
        }

        private async Task WriteTemplateAsync(Template template)
        {
            ValueGuard.ThrowIfNull(template, nameof(template));

            // Id is left unset so the store assigns the document id; only TemplateId carries the
            // template's Guid.
            var templateData = new TemplateData
            {
                Name = template.Name,
                TemplateId = template.Id,
                IsDefault = template.IsReadOnlyDefaultTemplate,
                NumberOfColumns = template.TotalColumns,
                NumberOfRows = template.TotalRows
            };

            // Cells are copied field by field in order, which is the reverse of TemplateFactory's
            // mapping.
            foreach (var displayRegion in template.Cells)
            {
                templateData.TemplateCells.Add(new TemplateCellData
                {
                    Row = displayRegion.Row,
                    Column = displayRegion.Column,
                    RowSpan = displayRegion.RowSpan,
                    ColumnSpan = displayRegion.ColumnSpan
                });
            }

            await this.templateDataServiceHelper.WriteTemplate(templateData);
        }

        public async Task DeleteTemplateAsync(Template template)
        {
            ValueGuard.ThrowIfNull(template, nameof(template));

            // Deletion matches by name, not by Guid, so every record with that exact name is
            // removed, even those with a different TemplateId.
            var templateData = await this.templateDataServiceHelper.GetTemplateDataByName(template.Name);
            ValueGuard.ThrowIfNullOrEmpty(templateData, nameof(template));

            foreach (var templateDatum in templateData)
            {
                await this.templateDataServiceHelper.DeleteTemplate(templateDatum.Id);
            }
        }

        public async Task<Template> FindTemplateByIdAsync(System.Guid templateId)
        {
            var result = await this.templateDataServiceHelper.GetTemplateDataById(templateId);
            // Exactly one match is required: no record, or for example two records with the same
            // Guid, both give null.
            if (!result.Count.Equals(1))
            {
                return null;
            }

            // The first record is copied, cells included, into a fresh TemplateData before the
            // factory builds the Template.
            var templateData = new TemplateData
            {
                Name = result[0].Name,
                Id = result[0].Id,
                IsDefault = result[0].IsDefault,
                TemplateId = result[0].TemplateId,
                NumberOfColumns = result[0].NumberOfColumns,
                NumberOfRows = result[0].NumberOfRows
            };
            foreach (var templateCell in result[0].TemplateCells)
            {
                templateData.TemplateCells.Add(new TemplateCellData
                {
                    Column = templateCell.Column,
                    Row = templateCell.Row,
                    ColumnSpan = templateCell.ColumnSpan,
                    RowSpan = templateCell.RowSpan
                });
            }

            return this.templateFactory.TemplateFromTemplateData(templateData);
        }

        private async Task<TemplateData> FindTemplateByName(string name)
        {
            var result = await this.templateDataServiceHelper.GetTemplateDataByName(name);
            // Unlike the id lookup, any number of matches above zero is accepted and the first is
            // returned; for example, three records named 'Grid' return the first of them.
            if (result.Count.Equals(0))
            {
                return null;
            }

            var templateData = new TemplateData
            {
                Name = result[0].Name,
                Id = result[0].Id,
                IsDefault = result[0].IsDefault,
                TemplateId = result[0].TemplateId,
                NumberOfColumns = result[0].NumberOfColumns,
                NumberOfRows = result[0].NumberOfRows
            };
            foreach (var templateCell in result[0].TemplateCells)
            {
                templateData.TemplateCells.Add(new TemplateCellData
                {
                    Column = templateCell.Column,
                    Row = templateCell.Row,
                    ColumnSpan = templateCell.ColumnSpan,
                    RowSpan = templateCell.RowSpan
                });
            }

            return templateData;
        }
    }
}
