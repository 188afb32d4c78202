/*
 * Sets the wall's default startup layout by name. ExecuteAsync fetches all layouts and picks the
 * first whose name matches LayoutName, ignoring case. It then sends a WallDefaultLayoutDto that
 * sets startup to LayoutOnStartup.Specified with that layout's id.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Exceptions;
using Client.Cli.Factory;
using Client.Cli.Infrastructure;
using Client.Cli.Services;
using Client.Cli.WebAPI.WallServer;
using WallDefaultLayoutDto = Server.WebAPI.Interface.Models.Dto.WallDefaultLayoutDto;
using LayoutOnStartup = Shared.Data.Enums.LayoutOnStartup;

namespace Client.Cli.Definitions.Set
{
	public class SetDefaultLayoutDefinition : RequestDefinition 
	{
		private readonly IServiceExecutionWrapper serviceExecutionWrapper;

		public SetDefaultLayoutDefinition(IDtoRequestFactory requestFactory, IServiceExecutionWrapper serviceExecutionWrapper, ISourceDefinitionService sourceDefinitionService)
			: base(requestFactory, sourceDefinitionService)
		{
			this.serviceExecutionWrapper = serviceExecutionWrapper;

			// The constructor sets ProcessingOrder to 1 and, through base properties, marks this
			// definition as a remote command in the Set category.
			ProcessingOrder = 1;

			Target = UsageTarget.RemoteCommand;
			Category = Category.Set;
		}

		[CliOption("-dlay", "-setdefaultlayout",
			"Allows you to set a default layout for a wall",
			@"
Sets a default layout on a specific wall - if you don't specify the wall it will default to your Blueprint wall
Wcmd.exe -machine=demo-machine:8081 -setdefaultlayout=""Layout 1"" -wall=""TestWall""")]
		public string LayoutName { get; set; }

		public override async Task<string> ExecuteAsync()
		{
			Logger.Debug($"Executing: {GetType()}, LayoutName:{LayoutName}");

			// The comparison is InvariantCultureIgnoreCase, so "layout 1" matches "Layout 1". If
			// several layouts share a name, only the first one returned is used.
			var layoutDto = (await serviceExecutionWrapper.GetLayoutsAsync()).FirstOrDefault(l => l.LayoutName.Equals(LayoutName, StringComparison.InvariantCultureIgnoreCase));

			if (layoutDto == null)
			{
				throw new CommandException(ExitCodes.LayoutDoesNotExist, $"'{LayoutName}' Cannot be found");
			}

			var wallDefaultLayoutDto = new WallDefaultLayoutDto
			{
				OpenLayoutOnStartup = LayoutOnStartup.Specified,
				SpecifiedLayoutId = layoutDto.LayoutId,
			};

			// The request carries only the startup mode and the layout id; no wall identifier is
			// passed in this call.
			await serviceExecutionWrapper.UpdateWallDefaultLayoutAsync(wallDefaultLayoutDto);

			return string.Empty;
		}

		public override void ValidateContent()
		{
			// LayoutName must be non-empty and must not equal FieldBlank.GetKey.
			AllCriteriaSatisfied = !string.IsNullOrEmpty(LayoutName) && LayoutName != FieldBlank.GetKey;
		}
	}
}
