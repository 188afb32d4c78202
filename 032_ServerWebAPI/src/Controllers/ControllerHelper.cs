/*
 * Guards for Web API controllers that reject a request by throwing before any work starts. Each
 * guard returns quietly when the request is allowed and otherwise throws a BadRequest
 * InvalidRequestException with a reason. An action therefore calls the guards first, in the order
 * it wants errors reported. The driver answer is captured once, at construction. The licence type
 * and the layout-opening flag are queried again on each call.
 */
namespace Server.WebAPI.Controllers
{
    using System.Net;
    using global::Core.Utility.Exceptions;
    using global::Core.Utility.Interfaces;
    using Server.Service.WallController.Operations.Layouts.Interfaces;
    using Server.WebAPI.Exceptions;
    using Server.WebAPI.Interface.Models.Enums;
    using Shared.Licensing.Interface;

    public class ControllerHelper : IControllerHelper
    {
        private readonly IHttpContextAccessorWrapper httpContextAccessorWrapper;
        private readonly ILicensing licensing;
        private readonly IOpenLayoutService openLayoutService;
        private readonly bool isWddm;

        public ControllerHelper(IDisplayDriverCheck driverCheck,
                                IHttpContextAccessorWrapper httpContextAccessorWrapper,
                                ILicensing licensing,
                                IOpenLayoutService openLayoutService)
        {
            this.httpContextAccessorWrapper = httpContextAccessorWrapper;
            this.licensing = licensing;
            this.openLayoutService = openLayoutService;

            this.isWddm = driverCheck.IsWddm;
        }

        /// <summary>
        /// Passes only when the stored IsWddm flag is true. Otherwise the message is built from
        /// operationType, so "Favourite" gives "Favourite operation not supported by driver type."
        /// </summary>
        public void ThrowIfXddm(string operationType)
        {
            if (this.isWddm)
            {
                return;
            }

            throw new InvalidRequestException(InvalidRequestReason.DriverNotSupported,
                                              HttpStatusCode.BadRequest,
                                              operationType + " operation not supported by driver type.");
        }

        /// <summary>
        /// Throws only for Basic; every other dongle type passes.
        /// </summary>
        public void ThrowIfBasic(string command)
        {
            if (this.licensing.GetDongleType() != DongleType.Basic)
            {
                return;
            }

            throw new InvalidRequestException(InvalidRequestReason.OperationNotSupportedByLicense,
                                              HttpStatusCode.BadRequest,
                                              command + " is not supported by the license.");
        }

        /// <summary>
        /// The allowed dongle types are Pro and its three ProUpTo variants. Any other value,
        /// including Basic, throws with the command name in the message.
        /// </summary>
        public void ThrowIfNotPro(string command)
        {
            if (this.licensing.GetDongleType() != DongleType.Pro &&
                this.licensing.GetDongleType() != DongleType.ProUpToFourteen &&
                this.licensing.GetDongleType() != DongleType.ProUpToTen &&
                this.licensing.GetDongleType() != DongleType.ProUpToTwentyFour)
            {
                throw new InvalidRequestException(InvalidRequestReason.OperationNotSupportedByLicense,
                                                  HttpStatusCode.BadRequest,
                                                  command + " is not supported by the license.");
            }
        }

        /// <summary>
        /// Does nothing unless the layout service reports that a layout is being opened. In that
        /// case, notification-mode requests get an InvalidSourceOperationException carrying a fixed
        /// code, and all other requests get an InvalidRequestException with reason LayoutOpening.
        /// </summary>
        public void ThrowIfLayoutOpening()
        {
            if (!this.openLayoutService.IsOpeningLayout)
            {
                return;
            }

            if (this.httpContextAccessorWrapper.UseExceptionNotifications)
            {
                throw new InvalidSourceOperationException("100051");
            }

            throw new InvalidRequestException(InvalidRequestReason.LayoutOpening, HttpStatusCode.BadRequest, string.Empty);
        }
    }
}
