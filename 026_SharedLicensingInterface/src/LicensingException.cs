namespace Shared.Licensing.Interface
{
    using System;
    using System.Runtime.Serialization;
    using Core.Utility;

    /// <summary>
    /// A LicensingException exception should be thrown when there is
    /// a problem with licensing or the actual Dongle.
    /// </summary>
    [Serializable]
    public class LicensingException : Exception
    {
        /// <summary>
        /// Create a LicensingException exception.
        /// </summary>
        /// <param name="errorCode">
        /// A generic error code, specific to the raisedBy.
        /// </param>
        /// <param name="raisedBy">
        /// The application that raised the exception.
        /// </param>
        /// <param name="message">
        /// The message to be issued. It can be empty, in which case the
        /// consumer has to use the errorCode to find a corresponding message.
        /// </param>
        public LicensingException(int errorCode, string raisedBy, string message = "")
            : base(message)
        {
            ValueGuard.ThrowIfNull(raisedBy, nameof(raisedBy));
            ErrorCode = errorCode;
            RaisedBy = raisedBy;
        }

        /// <summary>
        /// Create a LicensingException exception.
        /// </summary>
        /// <param name="raisedBy">
        /// The application that raised the exception.
        /// </param>
        /// <param name="message">
        /// The message to be issued. It can be empty, in which case the
        /// consumer has to use the errorCode to find a corresponding message.
        /// </param>
        public LicensingException(string raisedBy, string message = "")
            : base(message)
        {
            ValueGuard.ThrowIfNull(raisedBy, nameof(raisedBy));
            RaisedBy = raisedBy;
        }

        /// <summary>
        /// Create a LicensingException exception. Will set important information only
        /// available from a Licensing interface.
        /// </summary>
        /// <param name="licensing">ILicensing interface.</param>
        /// <param name="raisedBy">
        /// The application that raised the exception.
        /// </param>
        /// <param name="message">
        /// The message to be issued. It can be empty, in which case the
        /// consumer has to use the errorCode to find a corresponding message.
        /// </param>
        public LicensingException(ILicensing licensing, string raisedBy, string message = "")
            : base(message)
        {
            ValueGuard.ThrowIfNull(licensing, nameof(licensing));
            ValueGuard.ThrowIfNull(raisedBy, nameof(raisedBy));
            RaisedBy = raisedBy;
            try
            {
                IsProductLicenced = licensing.IsProductLicensed();
                if (!IsProductLicenced)
                {
                    return;
                }

                MaximumNumberOfDecodes = licensing.GetMaximumNumberOfDecodes();
                IsMultiWallSupported = licensing.IsMultiwallSupported();
            }
            catch (LicensingException)
            {
#pragma warning disable S108
                // Suppress the exception if the values couldn't be retrieved, continue processing.
#pragma warning restore S108
            }
        }

        /// <summary>
        /// Create a LicensingException exception. Will set important information only
        /// available from Licensing and DisplayDriverCheck interfaces.
        /// </summary>
        /// <param name="licensing">ILicensing interface.</param>
        /// <param name="displayDriverCheck">IDisplayDriverCheck interface.</param>
        /// <param name="raisedBy">
        /// The application that raised the exception.
        /// </param>
        /// <param name="message">
        /// The message to be issued. It can be empty, in which case the
        /// consumer has to use the errorCode to find a corresponding message.
        /// </param>
        public LicensingException(
            ILicensing licensing,
            IDisplayDriverCheck displayDriverCheck,
            string raisedBy,
            string message = "")
            : this(licensing, raisedBy, message)
        {
            ValueGuard.ThrowIfNull(displayDriverCheck, nameof(displayDriverCheck));
            IsNordeviaDisplay = displayDriverCheck.IsNordeviaDisplayDriver();
        }

        /// <summary>
        /// Gets a value indicating whether multi wall is supported.
        /// </summary>
        public bool IsMultiWallSupported { get; }

        /// <summary>
        /// Gets the maximum number of decodes.
        /// </summary>
        public int MaximumNumberOfDecodes { get; }

        /// <summary>
        /// Returns if the product is a licenced product, with a valid dongle.
        /// </summary>
        public bool IsProductLicenced { get; }

        /// <summary>
        /// Same as CheckIsNordeviaDisplay. Because this function does not use a display
        /// device it cannot be dependant on the visready state.
        /// </summary>
        public bool IsNordeviaDisplay { get; }

        /// <summary>
        /// Gets the generic error code for the LicensingException
        /// </summary>
        public int ErrorCode { get; }

        /// <summary>
        /// Gets the application that raised the exception.
        /// </summary>
        public string RaisedBy { get; }

        /// <inheritdoc/>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ErrorCode", ErrorCode);
            info.AddValue("RaisedBy", RaisedBy);
            info.AddValue("IsNordeviaDisplay", IsNordeviaDisplay);
            info.AddValue("IsProductLicenced", IsProductLicenced);
            info.AddValue("MaximumNumberOfDecodes", MaximumNumberOfDecodes);
            info.AddValue("IsMultiWallSupported", IsMultiWallSupported);
            base.GetObjectData(info, context);
        }
    }
}
