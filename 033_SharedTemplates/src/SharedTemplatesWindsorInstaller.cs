/*
 * Windsor installer for this templates code; it takes its behaviour from BaseWindsorInstaller and
 * sets IncludeSubNamespaces to true.
 */
using Core.Utility;
using Core.Utility.Extensions;

using Shared.Templates.Factories;
using Shared.Templates.Repositories;
using Shared.Templates.Services;

namespace Shared.Templates
{
    public class SharedTemplatesWindsorInstaller : BaseWindsorInstaller<SharedTemplatesWindsorInstaller>
    {
        protected override bool IncludeSubNamespaces { get; set; } = true;
    }
}
