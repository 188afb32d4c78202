/*
 * Read-only theme settings of the chosen branding: swatch order, default colour, light mode,
 * flyout panel switch and the IsNordevia flag.
 */
using System.Collections.Generic;

namespace Shared.Branding.Infrastructure
{
    public interface IThemeSelector
    {
        List<string> SwatchOrderDefinition    { get; }
        string       DefaultColourName        { get; }
        string       NameOfOEMAssembly        { get; }
        bool         IsDefaultLight           { get; }

        bool ThemeFlyoutPanelEnabled { get; }

        bool IsNordevia { get; }
    }
}
