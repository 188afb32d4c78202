/*
 * Declares wall template operations: setting a template by Guid or by instance, clearing it,
 * reading it, and mapping regions to template cells by name or to the cell nearest a Rectangle.
 * The Template alias ties that name to the domain Templates type.
 */
using Server.Domain.Models.Templates;
using Server.Domain.Models.Windows;
using System;
using System.Drawing;
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.Interfaces
{
  using Template = Server.Domain.Models.Templates.Template;

  public interface IWallTemplateOperations
  {
    Task SetTemplateAsync(Guid templateId);

    Task SetTemplateAsync(Template template);

    Task ClearTemplateAsync();

    Template GetTemplate();

    void UpdateRegionPosition(IDisplayRegion region, string templateCellName);

    void SwitchTemplateCells(IDisplayRegion region, string newAreaName);

    IPositionalTemplateCell GetTemplateCellForCellName(string sectionName);

    string FindNearestTemplateCellName(Rectangle windowArea);
  }
}
