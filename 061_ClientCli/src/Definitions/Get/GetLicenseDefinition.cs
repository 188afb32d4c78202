/*
 * Answers -license with a small XML fragment. It fetches server information through the service
 * execution wrapper, wraps the serial number and a display form of the dongle type in License,
 * SerialNumber and LicenseType elements, and returns the string. Validation requires a non-empty
 * License value.
 */
using System;
using System.Threading.Tasks;
using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Factory;
using Client.Cli.Infrastructure;
using Client.Cli.Services;
using Client.Cli.WebAPI.DesktopServer;

namespace Client.Cli.Definitions.Get
{
    public class GetLicenseDefinition : RequestDefinition
    {
        private readonly IServiceExecutionWrapper serviceExecutionWrapper;

        public GetLicenseDefinition(IDtoRequestFactory requestFactory, IServiceExecutionWrapper serviceExecutionWrapper, ISourceDefinitionService sourceDefinitionService)
            : base(requestFactory, sourceDefinitionService)
        {
            this.serviceExecutionWrapper = serviceExecutionWrapper;
            ProcessingOrder = 1;
            Target = UsageTarget.RemoteQuery;
            Category = Category.Get;
        }

        [CliOption("-lic",
                   "-license",
                   "Returns the license serial number and type in xml format",
                   @"
Returns an XML string which represents the licence type that is implemented on the server

Target:
Wcmd.exe -machine=demo-machine:8081 -license")]
        public string License { get; set; }

        public override async Task<string> ExecuteAsync()
        {
            var serverInformation = await serviceExecutionWrapper.GetServerInformationAsync();

            // The elements are joined with no whitespace, giving a single line such as
            // <License><SerialNumber>…</SerialNumber><LicenseType>SYSADMIN</LicenseType></License>.
            var retVal = "<License>" +
                                "<SerialNumber>"
                                + serverInformation.SerialNumber +
                                "</SerialNumber>"
                                + "<LicenseType>"
                                + ConvertDongleToString(serverInformation.DongleType) +
                                "</LicenseType>" + "</License>";
            Logger.Debug($"Executing: {GetType()}");
            return retVal;
        }



        public override void ValidateContent()
        {
            AllCriteriaSatisfied = !string.IsNullOrEmpty(License);
        }

        /// <summary>
        /// Turns an enum value into its display name. Every occurrence of "Dongle" is first removed
        /// from the member name, and Mastercut, Sysadmin and Windowcut are then uppercased. So
        /// DongleType.Sysadmin becomes "SYSADMIN", while other members keep the casing of their
        /// name.
        /// </summary>
        private string ConvertDongleToString(DongleType type)
        {
            var retVal = type.ToString();
            if (retVal.Contains("Dongle"))
            {
                retVal = retVal.Replace("Dongle", string.Empty);
            }

            switch (type)
            {
                case DongleType.Mastercut:
                case DongleType.Sysadmin:
                case DongleType.Windowcut:
                    return retVal.ToUpper();
            }

            return retVal;
        }
    }
}
