/*
 * Runs the whole security setup for this wall controller under a named mutex, and checks that the
 * security server holds its own mutex. PerformInitialisation takes the lock through the injected
 * factory, then calls the section initialisers in a fixed order: context callbacks, entity types,
 * server and wall, creation items, layouts, templates, providers, sources. The lock is released
 * and disposed in a finally block whether or not a step throws. CheckSecurityServerRunning probes
 * the mutex named by the security server's Guid and throws unless another holder has it.
 */
using System;
using System.Diagnostics;
using System.Threading;

using Core.Utility.Exceptions;
using Core.Utility.Interfaces;

using Diagnostics.Logging;

using Server.Service.WallController.Authorisation.Initialization.General;
using Server.Service.WallController.Authorisation.Initialization.Layouts;
using Server.Service.WallController.Authorisation.Initialization.Providers;
using Server.Service.WallController.Authorisation.Initialization.Servers;
using Server.Service.WallController.Authorisation.Initialization.Sources;
using Server.Service.WallController.Authorisation.Initialization.Templates;

using SecurityInfrastructure;

// ReSharper disable once CheckNamespace
namespace Server.Service.WallController.Authorisation.Initialization
{
  public class SecurityInitialisation : ISecurityInitialisation
  {
    private readonly ISecurityLayoutInitialisation layoutInitialisation;

    private readonly ISecuritySourceInitialisation sourceInitialisation;

    private readonly ISecurityTemplatesInitialisation templatesInitialisation;

    private readonly ISecurityEntityTypeInitialisation entityTypeInitialisation;

    private readonly ISecurityProviderInitialisation providerInitialisation;

    private readonly ISecurityServerInitialisation serverInitialisation;

    private readonly ISecurityCreationIntialisation creationInitialisation;

    private readonly IMutexWrapperFactory mutexFactory;

    private readonly ISecurityServerIdentification securityServerIdentification;

    public SecurityInitialisation(
      ISecurityProviderInitialisation providerInitialisation,
      ISecurityServerInitialisation serverInitialisation,
      ISecurityCreationIntialisation creationInitialisation,
      ISecurityLayoutInitialisation layoutInitialisation,
      ISecuritySourceInitialisation sourceInitialisation,
      ISecurityTemplatesInitialisation templatesInitialisation,
      ISecurityEntityTypeInitialisation entityTypeInitialisation,
      IMutexWrapperFactory mutexFactory,
      ISecurityServerIdentification securityServerIdentification)
    {
      this.providerInitialisation = providerInitialisation;
      this.serverInitialisation = serverInitialisation;
      this.creationInitialisation = creationInitialisation;
      this.layoutInitialisation = layoutInitialisation;
      this.sourceInitialisation = sourceInitialisation;
      this.templatesInitialisation = templatesInitialisation;
      this.entityTypeInitialisation = entityTypeInitialisation;
      this.mutexFactory = mutexFactory;
      this.securityServerIdentification = securityServerIdentification;
    }

    public void PerformInitialisation()
    {
      IMutexWrapper securityServerResourceUsageLock = null;
      // True only once the lock counts as taken; it gates ReleaseMutex in the finally block.
      bool mutextAcquiredState = false;

      try
      {
        string mutexClientNameUsedForSecurityServerInitialisation = "93779A2A-267F-455F-8A85-FE62E455DFCD";
        try
        {
          securityServerResourceUsageLock = this.mutexFactory.Create(false, mutexClientNameUsedForSecurityServerInitialisation);
          // Waits with no timeout, so a second caller blocks here until the first releases the
          // lock in its finally block.
          mutextAcquiredState = securityServerResourceUsageLock.WaitOne();
        }
        catch (AbandonedMutexException)
        {
          // ReSharper disable once RedundantAssignment
          mutextAcquiredState = true;
        }
        catch (WaitHandleCannotBeOpenedException)
        {
          NativeDiagnostics.Log(Process.GetCurrentProcess().ProcessName + " Error - WaitHandleCannotBeOpened");
        }

        // The AbandonedMutexException catch counts the lock as taken; after
        // WaitHandleCannotBeOpenedException the flag stays false and the method throws here.
        if (!mutextAcquiredState)
        {
          NativeDiagnostics.Log(Process.GetCurrentProcess().ProcessName + " Error - securityServerInitialisation mutex");
          throw new SecurityServerInitialisationException();
        }

        // Callbacks are set up before any other admin call, and entity types are registered before
        // groups of those types are added.
        this.serverInitialisation.SetupCallbacks();

        this.entityTypeInitialisation.Initialise();

        this.serverInitialisation.AddServer();

        this.creationInitialisation.AddCreationItems();

        this.layoutInitialisation.AddLayouts();

        this.templatesInitialisation.AddTemplates();

        this.providerInitialisation.AddServerProviders();

        this.sourceInitialisation.AddSources();
      }
      finally
      {
        // Release only when the lock was taken, but dispose whenever the wrapper exists, including
        // after a failed wait.
        if (mutextAcquiredState && securityServerResourceUsageLock != null)
        {
          securityServerResourceUsageLock.ReleaseMutex();
        }

        if (securityServerResourceUsageLock != null)
        {
          securityServerResourceUsageLock.Dispose();
        }
      }
    }

    /// <summary>
    /// Returns quietly only when a zero-timeout wait on the security server's mutex fails because
    /// it is held elsewhere; every other path logs and throws
    /// SecurityServerInitialisationException.
    /// </summary>
    public void CheckSecurityServerRunning()
    {
      try
      {
        using (IMutexWrapper opened = this.mutexFactory.OpenExisting(this.securityServerIdentification.Guid))
        {
          try
          {
            // WaitOne(0) does not block: false means another holder has the mutex, so the server
            // counts as running.
            if (!opened.WaitOne(0))
            {
              return;
            }
          }
          catch (AbandonedMutexException)
          {
            // The abandoned mutex was acquired by this wait, so it is released before the
            // exception is rethrown to the outer catch, which logs it.
            opened.ReleaseMutex();
            throw;
          }

          // Getting the mutex means nobody held it, so after releasing it control falls through to
          // the not-running error.
          opened.ReleaseMutex();
        }
      }
      catch (WaitHandleCannotBeOpenedException)
      {
      }
      catch (AbandonedMutexException)
      {
        NativeDiagnostics.Log(Process.GetCurrentProcess().ProcessName + " Error - AbandonedMutexException");
      }

      // Reached when the mutex did not exist, was free, or was abandoned.
      NativeDiagnostics.Log(Process.GetCurrentProcess().ProcessName + " Error - Security Server not running");
      throw new SecurityServerInitialisationException();
    }
  }
}
