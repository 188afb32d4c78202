using Client.Domain.Models;
using Client.Mvvm;
using Core.Utility;

namespace Client.Controls.Templates
{
    /// <summary>
    /// Wraps a domain template with the display information the template lists show.
    /// </summary>
    public class TemplateInfo : ViewModelBase, ITemplateInfo
    {
        private ClientTemplate template;

        public TemplateInfo(IDesktopTemplateHandling desktopTemplateHandling)
        {
            ValueGuard.ThrowIfNull(desktopTemplateHandling, nameof(desktopTemplateHandling));
            DesktopTemplateHandling = desktopTemplateHandling;
        }

        public string Description => template == null ? string.Empty : $"{template.TotalRows} - {template.TotalColumns}";

        public string TooltipDescription => template == null
            ? string.Empty
            : $"{template.InternalName}\n{template.TotalRows} x {template.TotalColumns}, {template.Cells.Count}";

        public ClientTemplate Template => template;

        public IDesktopTemplateHandling DesktopTemplateHandling { get; }

        public void Initialize(ClientTemplate template)
        {
            ValueGuard.ThrowIfNull(template, nameof(template));
            this.template = template;
            OnPropertyChanged(nameof(Template));
            OnPropertyChanged(nameof(Description));
            OnPropertyChanged(nameof(TooltipDescription));
        }
    }
}
