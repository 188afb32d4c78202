/*
 * Shared base for the group-based security initialisers. A subclass calls AddGroup with a group
 * name, an entity type and activity names, given either as a list or as a type whose public fields
 * hold them; AddGroup builds a SecurityPermissionGroupName, adds the activities, stores the group
 * only when no stored group has the same name, and then runs the subclass's AddSecureEntities
 * synchronously. CreateSecureEntity stamps each entity with the wall name, wall port and DNS host
 * name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Threading.Tasks;
using Core.Utility;
using Core.Utility.Network;
using SecurityInfrastructure.Entities;
using Server.Core.Interface.Services;
using Server.Service.WallController.SecurityService;

namespace Server.Service.WallController.Authorisation.Initialization
{
  public abstract class SecurityInitialiserBase
  {
    private readonly IServerIdentityService serverIdentityService;
    private readonly IDnsHostNameWrapper dnsWrapper;
    private readonly ISecurityAdminService securityService;

    /// <summary>
    /// Only the three-argument constructor sets the identity service and DNS wrapper that
    /// CreateSecureEntity reads.
    /// </summary>
    protected SecurityInitialiserBase(ISecurityAdminService securityService)
    {
      ValueGuard.ThrowIfNull(securityService, nameof(securityService));

      this.securityService = securityService;
    }

    protected SecurityInitialiserBase(ISecurityAdminService securityService, IServerIdentityService serverIdentityService, IDnsHostNameWrapper dnsWrapper)
      : this(securityService)
    {
      ValueGuard.ThrowIfNull(dnsWrapper, nameof(dnsWrapper));

      this.serverIdentityService = serverIdentityService;
      this.dnsWrapper = dnsWrapper;
    }


    protected void AddGroup(string groupName, string entityType, IEnumerable<string> activityNames)
    {
      var group = new SecurityPermissionGroupName(groupName, entityType);

      // Activities are added to the group object before it is stored, so a newly created group
      // carries them; when the name already exists, the store step is skipped.
      AddActivitiesToGroup(group, activityNames);
      AddGroupToDatabase(group);
      // Blocks on the returned Task; the overrides shown here await an already completed Task, so
      // this does not wait on other work.
      AddSecureEntities(group).GetAwaiter().GetResult();
    }

    protected void AddGroup(string groupName, string entityType, Type typeContainingActivityNames)
    {
      IEnumerable<string> activityNames = CreateListOfActivityNamesFrom(typeContainingActivityNames);

      AddGroup(groupName, entityType, activityNames);
    }

    protected virtual IEnumerable<string> CreateListOfActivityNamesFrom(Type typeContainingActivities)
    {
      ValueGuard.ThrowIfNull(typeContainingActivities, nameof(typeContainingActivities));

      // GetFields() with no binding flags returns public fields; each is read with a null target,
      // as for static or const fields, and cast to string.
      return
        typeContainingActivities.GetFields()
          .Select(fieldInfo => (string)fieldInfo.GetValue(null))
          .ToList();
    }

    protected virtual SecurityEntityDto CreateSecureEntity(SecurityPermissionGroupName groupName, string name, string translationId)
    {
      return new SecurityEntityDto(name, translationId, groupName.ItemType, serverIdentityService.ServerIdentity.WallName, serverIdentityService.ServerIdentity.WallPort.ToString(), dnsWrapper.HostName);
    }

    private void AddGroupToDatabase(SecurityPermissionGroupName groupName)
    {
      ValueGuard.ThrowIfNull(groupName, nameof(groupName));

      try
      {
        // Matches on Name alone, so an existing group with the same name but another item type
        // also skips creation.
        if (securityService.GetAllPermissionGroupNames()
          .Any(x => x.Name.Equals(groupName.Name)))
        {
          return;
        }

        securityService.CreatePermissionGroupName(groupName);
      }
      catch (EndpointNotFoundException e)
      {
        // A missing endpoint is written to the console and not rethrown, so AddGroup goes on to
        // AddSecureEntities.
        Console.WriteLine($"{nameof(AddGroupToDatabase)} failed with {typeof(EndpointNotFoundException) }");
      }
    }

    private void AddActivitiesToGroup(SecurityPermissionGroupName group, IEnumerable<string> activityNames)
    {
      ValueGuard.ThrowIfNull(group, nameof(group));
      ValueGuard.ThrowIfNull(activityNames, nameof(activityNames));

      foreach (string activityName in activityNames)
      {
        var activity = new SecurityActivityName(activityName) { TranslationId = activityName };
        group.AddActivity(activity);
      }
    }

    protected abstract Task AddSecureEntities(SecurityPermissionGroupName groupName);
  }
}
