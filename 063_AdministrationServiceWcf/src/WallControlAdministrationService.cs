/*
 * Exposes administrative operations over WCF by delegating each call to an injected service:
 * firewall port rules, HTTP URL reservations, registry keys and values, and starting, stopping and
 * re-permissioning the database. Every operation except Connect wraps its delegate call in a
 * catch-all. That catch logs the exception and raises a typed fault carrying only the operation
 * name. One instance handles all clients concurrently, so the injected services are shared across
 * parallel calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using Administration.Service.Wcf.Interface.Dto;
using Administration.Service.Wcf.Interface.FaultException;
using Administration.Service.Wcf.Interface.Interface;
using Administration.Service.Wcf.Services;
using NLog;
using SystemInterface.Microsoft.Win32;
using Administration.Service.Utility;

namespace Administration.Service.Wcf
{
    /// <summary>
    /// A single instance serves every call and calls may run in parallel.
    /// IncludeExceptionDetailInFaults only affects exceptions that escape as non-fault exceptions,
    /// because the catch blocks below convert everything to a FaultException first.
    /// </summary>
    [ServiceBehavior(
        ConcurrencyMode = ConcurrencyMode.Multiple,
        InstanceContextMode = InstanceContextMode.Single,
        AutomaticSessionShutdown = true,
        IncludeExceptionDetailInFaults = true)]
    public class WallControlAdministrationService : IWallControlAdministrationService
    {
        /// <summary>
        /// Shared by all operations and used only to record exceptions before they become faults.
        /// </summary>
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly IHttpUrlAclService httpUrlAclService;
        private readonly IWallControlFirewallService firewallService;
        private readonly IWallControlRegistryService registryService;
        private readonly IDatabaseControlService databaseControlService;
        private readonly IResetDatabaseFilePermissionService resetDatabaseFilePermissionService;

        /// <summary>
        /// Leaves every service field null, so only Connect can complete; every other operation
        /// ends in the fault path.
        /// </summary>
        public WallControlAdministrationService()
        {
        }

        public WallControlAdministrationService(
            IHttpUrlAclService httpUrlAclService,
            IWallControlFirewallService firewallService,
            IWallControlRegistryService registryService,
            IDatabaseControlService databaseControlService,
            IResetDatabaseFilePermissionService resetDatabaseFilePermissionService,
            ISlowStartupSimulationSettings slowStartupSimulationSettings)
        {
            this.httpUrlAclService = httpUrlAclService;
            this.firewallService = firewallService;
            this.registryService = registryService;
            this.databaseControlService = databaseControlService;
            this.resetDatabaseFilePermissionService = resetDatabaseFilePermissionService;
        }

        public void Connect()
        {
            // A no-op method used to prove to the calling process that the service is compiled and loaded.  There is no reason to change anything within.
        }

        public bool FirewallClosePort(FirewallDto fireWall)
        {
            try
            {
                // Removal is keyed by port type, name and id; the DTO's port number, path and
                // direction flags are not passed.
                return firewallService.RemovePortRule(fireWall.PortType, fireWall.Name, fireWall.Id);
            }
            catch (Exception e)
            {
                // The helper returns the fault rather than throwing it, so this throw raises it
                // and the compiler sees every path of a non-void method end.
                throw LogAndThrowUnhandledExceptionFault(e, nameof(FirewallClosePort));
            }
        }

        public void HttpUrlAclAdd(ushort port)
        {
            try
            {
                httpUrlAclService.AddUrlAcl(port);
            }
            catch (Exception e)
            {
                throw LogAndThrowUnhandledExceptionFault(e, nameof(HttpUrlAclAdd));
            }
        }

        public void HttpUrlAclDelete(ushort port)
        {
            try
            {
                httpUrlAclService.DeleteUrlAcl(port);
            }
            catch (Exception e)
            {
                throw LogAndThrowUnhandledExceptionFault(e, nameof(HttpUrlAclDelete));
            }
        }

        public bool FirewallOpenPort(FirewallDto fireWall)
        {
            try
            {
                // Passes the whole rule description; the boolean result comes straight from the
                // firewall service.
                return firewallService.CreateOrUpdatePortRule(
                    fireWall.Port,
                    fireWall.PortType,
                    fireWall.Name,
                    fireWall.Id,
                    fireWall.Path,
                    fireWall.IsUdp,
                    fireWall.IsOutbound);
            }
            catch (Exception e)
            {
                throw LogAndThrowUnhandledExceptionFault(e, nameof(FirewallOpenPort));
            }
        }

        public bool RegistryCreateKey(RegistryDto registry)
        {
            try
            {
                // The key handle is disposed immediately; the result only reports whether opening
                // or creating yielded a key.
                using (IRegistryKey key = registryService.OpenOrCreateKey(registry.Location, registry.Key))
                {
                    return key != null;
                }
            }
            catch (Exception e)
            {
                throw LogAndThrowUnhandledExceptionFault(e, nameof(RegistryCreateKey));
            }
        }

        public bool RegistryDeleteKey(RegistryDto registry)
        {
            try
            {
                // A missing key returns false without deleting. An existing key is deleted and
                // then re-checked, so true means it is gone afterwards and false after deletion
                // means it still exists.
                if (registryService.KeyExists(registry.Location, registry.Key))
                {
                    registryService.DeleteKey(registry.Location, registry.Key);
                    return !registryService.KeyExists(registry.Location, registry.Key);
                }
                return false;
            }
            catch (Exception e)
            {
                throw LogAndThrowUnhandledExceptionFault(e, nameof(RegistryDeleteKey));
            }
        }

        public void RegistryRemoveValue(RegistryDto registry)
        {
            try
            {
                // No existence check precedes the value removal; whatever the registry service
                // throws becomes a fault.
                registryService.DeleteValue(registry.Location, registry.Key, registry.ValueName);
            }
            catch (Exception e)
            {
                throw LogAndThrowUnhandledExceptionFault(e, nameof(RegistryRemoveValue));
            }
        }

        public void RegistrySetValue(RegistryDto registry)
        {
            try
            {
                registryService.WriteValue(registry.Location, registry.Key, registry.ValueName, registry.ValueKind, registry.Value);
            }
            catch (Exception e)
            {
                throw LogAndThrowUnhandledExceptionFault(e, nameof(RegistrySetValue));
            }
        }

        public bool StartDatabaseService()
        {
            try
            {
                // Returns the database control service's result unchanged; only exceptions are
                // translated.
                return databaseControlService.StartDatabaseService();
            }
            catch (Exception e)
            {
                throw LogAndThrowUnhandledExceptionFault(e, nameof(StartDatabaseService));
            }
        }

        public void ResetDatabaseFilePermission()
        {
            try
            {
                // The two files are reset in order; if the first throws, the second is not
                // attempted.
                resetDatabaseFilePermissionService.PerformReset("librvnpal.dll");
                resetDatabaseFilePermissionService.PerformReset("libsodium.dll");
            }
            catch (Exception e)
            {
                throw LogAndThrowUnhandledExceptionFault(e, nameof(ResetDatabaseFilePermission));
            }
        }

        public bool StopDatabaseService()
        {
            try
            {
                return databaseControlService.StopDatabaseService();
            }
            catch (Exception e)
            {
                throw LogAndThrowUnhandledExceptionFault(e, nameof(StopDatabaseService));
            }
        }

        /// <summary>
        /// Logs the full exception but gives the client only a message naming the operation, e.g.
        /// "Unhandled exception in StopDatabaseService". Each caller passes the name explicitly,
        /// overriding the caller-member default.
        /// </summary>
        private FaultException<AdministrationServiceFaultException> LogAndThrowUnhandledExceptionFault(
            Exception e, [CallerMemberName] string faultedMethodName = null)
        {
            Logger.Error(e);
            return new FaultException<AdministrationServiceFaultException>(
                new AdministrationServiceFaultException(
                    $"Unhandled exception in {faultedMethodName}"));
        }
    }
}
