/*
 * Wraps an ILicensingFacade so that each licensing query runs while holding a machine-wide named
 * mutex, which is shared with any other process that opens the same name. Every public query hands
 * a lambda to PerformSychronizedLicensingOperation, and the lambda copies the facade's answer into
 * a local. Any failure inside comes back as a LicensingException. The decode limit is adjusted
 * before it is returned, and AreDecodesUnLimited is derived from it, so that property also throws
 * when the product is not licensed.
 */
using NLog;
using Shared.Licensing.Facade;
using Shared.Licensing.Interface;
using Core.Utility;
using Core.Utility.Interfaces;
using System;
using System.Threading;

namespace Shared.Licensing
{
    public class Licensing : ILicensing, IDisposable
    {
        #region [Declarations]
        /// <summary>
        /// The Global prefix puts the mutex in the global kernel namespace, so it is shared across
        /// user sessions as well as processes.
        /// </summary>
        private const string HaspMutexName = @"Global\{B2F8C7B3-59CE-41ca-9C0A-8345A07909ED}";
        /// <summary>
        /// This is the facade value meaning no decode limit; it passes through the increment step
        /// unchanged because it is not positive.
        /// </summary>
        private const int LicensingValueForUnlimitedDecodes = -1;
        private const int LicensingError = 100008;

        private readonly ILicensingFacade licenseSystem;
        private readonly IMutexWrapper globalDongleMutex;
        private int maximumNumberOfDecodes;
        private bool hasAbandonedMutexExceptionBeenLogged;
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
        #endregion

        #region [Constructor]
        public Licensing(ILicensingFacade licenseSystem, IMutexWrapperFactory mutexWrapperFactory)
        {
            ValueGuard.ThrowIfNull(licenseSystem, "licenseSystem");
            ValueGuard.ThrowIfNull(mutexWrapperFactory, "mutexWrapperFactory");

            this.licenseSystem = licenseSystem;
            // The mutex is created without initial ownership, and whether it was newly created is
            // discarded.
            globalDongleMutex = mutexWrapperFactory.Create(false, HaspMutexName, out _);
        }
        #endregion

        #region [Properties]
        public bool AreDecodesUnLimited => GetMaximumNumberOfDecodes().Equals(LicensingValueForUnlimitedDecodes);
        #endregion

        #region [Public Methods]

        public bool IsMultiwallSupported()
        {
            var isMultiwallSupported = false;

            PerformSychronizedLicensingOperation(() =>
            {
                isMultiwallSupported = licenseSystem.IsMultiwallSupported();
            });

            return isMultiwallSupported;
        }

        public bool IsServerOnly()
        {
            var isServerOnlySupported = false;

            PerformSychronizedLicensingOperation(() =>
            {
                isServerOnlySupported = licenseSystem.IsServerOnly();
            });

            return isServerOnlySupported;
        }

        public bool IsUserRightsManagementSupported()
        {
            var isUrmSupported = false;

            PerformSychronizedLicensingOperation(() =>
            {
                isUrmSupported = licenseSystem.IsUserRightsManagementSupported();
            });

            return isUrmSupported;
        }

        public bool IsDonglePresent()
        {
            try
            {
                // GetDongleType takes the mutex again inside this operation, so it is waited on
                // and released twice, nested, on one thread. Any facade failure arrives here as a
                // LicensingException, which is read as no dongle present.
                PerformSychronizedLicensingOperation(() =>
                {
                    GetDongleType();
                });
            }
            catch (LicensingException)
            {
                return false;
            }

            return true;
        }

        public bool IsProductLicensed()
        {
            var isLicensed = false;

            PerformSychronizedLicensingOperation(() =>
            {
                isLicensed = IsLicensed();
            });

            return isLicensed;
        }

        public int GetMaximumNumberOfDecodes()
        {
            var numberOfDecodes = 0;
            var isLicensed = false;

            // Licence state and limit are read under one mutex hold, so no other holder of the
            // mutex can run between the two reads.
            PerformSychronizedLicensingOperation(() =>
            {
                isLicensed = IsLicensed();

                if (!isLicensed)
                    return;

                numberOfDecodes = licenseSystem.GetMaximumNumberOfDecodes();
            });

            if (!isLicensed)
            {
                var errorMessage = $"{LicensingError}";
                throw new LicensingException(this, nameof(Licensing), errorMessage);
            }

            // Positive limits are raised by one, so a facade value of 4 returns 5; 0 and -1 are
            // returned as they are.
            if (numberOfDecodes > 0)
                numberOfDecodes++;

            maximumNumberOfDecodes = numberOfDecodes;

            return maximumNumberOfDecodes;
        }

        public string GetSerialNumber()
        {
            var serialNumber = string.Empty;

            PerformSychronizedLicensingOperation(() =>
            {
                serialNumber = licenseSystem.GetSerialNumber();
            });

            return serialNumber;
        }

        public DongleType GetDongleType()
        {
            var dongleType = DongleType.UnknownDongle;

            PerformSychronizedLicensingOperation(() =>
            {
                dongleType = licenseSystem.GetDongleType();
            });

            return dongleType;
        }

        public bool IsEnterpriseLevelDongle()
        {
            var dongleType = GetDongleType();

            // Exactly these four dongle types count as enterprise level; any other type, including
            // UnknownDongle, returns false.
            return dongleType == DongleType.BlueApex ||
                   dongleType == DongleType.ZentevikHealthSuite ||
                   dongleType == DongleType.HealthSuite ||
                   dongleType == DongleType.Insight;
        }
        #endregion[Public Methods]

        #region [Protected Functions]

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Releases the mutex only on explicit disposal.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                globalDongleMutex.Dispose();
            }
        }
        #endregion[Protected Functions]

        #region [Private Functions]

        private bool IsLicensed()
        {
            return licenseSystem.IsLicensed();
        }

        /// <summary>
        /// Runs one facade call under the global mutex. For a Mutex, an AbandonedMutexException
        /// from WaitOne still leaves this thread owning it, so the operation goes ahead, and only
        /// the first such event per instance is logged. Any exception from the operation is held
        /// until the mutex has been released in finally. It is then rethrown as a
        /// LicensingException carrying its HResult and a message made of the error code, the
        /// operation's method name, the original message and the app domain name.
        /// </summary>
        private void PerformSychronizedLicensingOperation(Action operation)
        {
            ValueGuard.ThrowIfNull(operation, "operation");

            Exception operationException = null;
            try
            {
                globalDongleMutex.WaitOne();
            }
            catch (AbandonedMutexException)
            {
                if (!hasAbandonedMutexExceptionBeenLogged)
                {
                    Logger.Error("Encountered AbandonedMutexException");
                    hasAbandonedMutexExceptionBeenLogged = true;
                }
            }

            try
            {
                operation();
            }
            catch (Exception exception)
            {
                operationException = exception;
            }
            finally
            {
                globalDongleMutex.ReleaseMutex();
            }


            if (operationException != null)
            {
                var errorMessage = $"{LicensingError}{operation.Method.Name}. {operationException.Message} [{AppDomain.CurrentDomain.FriendlyName}]";
                throw new LicensingException(operationException.HResult, nameof(Licensing), errorMessage);
            }
        }

        #endregion[Private Functions]
    }
}
