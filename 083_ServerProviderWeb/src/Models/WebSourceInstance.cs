using System;
using System.Windows.Controls;
using Server.Domain.Models.Sources;
using Server.Domain.Models.Sources.Definitions;
using Server.Core.Interface.Services;
using InternalInterface = Server.WebAPI.InternalInterface;
using Server.Provider.Utility;
using Server.Provider.BrowserControl.Interfaces;

namespace Server.Provider.Web.Models
{
    public class WebSourceInstance : SourceInstance<IWebSourceDefinition>, IWebSourceInstance
    {
        public WebSourceInstance(IWebSourceDefinition sourceDefinition) : base(sourceDefinition)
        {
        }

        public INordeviaBrowserControl NordeviaBrowserControl { get; set; }
        public ProviderSourceWrapper ProviderSourceWrapper { get; set; }

        /// <summary>
        /// The control that hosts the browser control on the wall: the instance's <see cref="ProviderSourceWrapper"/>, made on first use (on the UI thread).
        /// </summary>
        public ContentControl BrowserControlHost => this.ProviderSourceWrapper ??= new ProviderSourceWrapper { SourceInstance = this };

        public virtual bool IsAccelerationSupported
        {
            get
            {
                return this.NordeviaBrowserControl?.Type == Domain.Enums.BrowserControlType.Accelerated2D;
            }
        }
    }
}
