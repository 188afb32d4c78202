using Server.Domain.Models;
using Server.Domain.Models.Sources;
using Server.Domain.Models.Sources.Definitions;
using Server.Domain.Models.Windows;
using Server.Provider.Utility.Factories;
using Server.Provider.Utility.Interfaces;
using Server.WebAPI.InternalInterface.Services;
using Server.Core.Interface.Repositories;
using Server.Core.Interface.Services;
using Core.Infrastructure.Internals;
using Core.Utility;
using Shared.Sources.Models;
using Shared.Sources.Services;
using System.Windows;
using System.Windows.Controls;
using Server.Provider.Utility.Exceptions;

namespace Server.Provider.Utility
{
    using global::Core.Utility.Exceptions;
    using Diagnostics.Logging;
    using Server.Domain.Models.Defaults.DefaultModel;
    using Server.Domain.Models.Defaults.Enum;
    using Server.Domain.Models.Defaults.Interface;
    using Server.Domain.Models.Defaults.PropertyModel;
    using Server.WebAPI.Interface.Models.SourceProperties;
    using Shared.Licensing.Interface;

    public abstract partial class ServerProviderBase<TProviderConfiguration, TSourceDefinition, TSourceInstance, TOpenSourceParams> : ICommandDispatcher, IProviderCommands
        where TProviderConfiguration : ProviderConfigBase
        where TSourceDefinition : ISourceDefinition
        where TSourceInstance : ISourceInstance
        where TOpenSourceParams : IOpenSourceParams
    {
    }
}
