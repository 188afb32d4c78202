using System.Threading.Tasks;
using Client.Cli.Enums;
using Client.Cli.Factory;
using Client.Cli.Services;
using NLog;

namespace Client.Cli.Definitions
{
    public abstract class RequestDefinition : IRequestDefinition
    {
        public IDtoRequestFactory RequestFactory { get; }

        public ISourceDefinitionService SourceDefinitionService { get; }

        public ILogger Logger
        {get{return LogManager.IsLoggingEnabled() ? LogManager.GetCurrentClassLogger() : LogManager.CreateNullLogger();}}
        
        public bool AllCriteriaSatisfied { get; set; }

        public bool Updated { get; set; }

        public Category Category { get; set; }

        public UsageTarget Target { get; set; }

        public int ProcessingOrder { get; set; }

        protected RequestDefinition(IDtoRequestFactory requestFactory, ISourceDefinitionService sourceDefinitionService)
        {
            RequestFactory = requestFactory;
            SourceDefinitionService = sourceDefinitionService;
        }

        /// <summary>
        /// Validates the request body and sets the state of AllCriteriaSatisfied to true or false eg. when the command parameters available are ready for execution.
        /// </summary>       
        public abstract void ValidateContent();

        /// <summary>
        /// Executes the request against the server.
        /// </summary>       
        public abstract Task<string> ExecuteAsync();
    }
}
