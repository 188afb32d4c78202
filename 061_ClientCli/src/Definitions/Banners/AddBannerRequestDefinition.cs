/*
 * Implements the add-banner command. It checks the name and text options, then builds a new banner
 * definition from the server's default definition and sends it back as a create request.
 * ExecuteAsync first checks that the server supports banners and that no existing definition has
 * the same name. It then lays each supplied option over the default model, keeping the default
 * wherever an option is empty. Whether the banner is RSS is settled early, because that decides
 * where the banner text is stored and which RSS-only options are allowed. The private Get helpers
 * turn case-insensitive option words into enum or boolean values, and return the model's value
 * when the option is absent.
 */
using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Exceptions;
using Client.Cli.Factory;
using Client.Cli.Infrastructure;
using Client.Cli.Services;
using Client.Cli.WebAPI.WallServer;
using Core.Utility;
using Core.Utility.Abstractions;
using System.Linq;
using System.Threading.Tasks;
using BannerScrollSpeed = Server.Domain.Enums.BannerScrollSpeed;
using BannerBlinkSpeed = Server.Domain.Enums.BannerBlinkSpeed;
using TextAlignment = Server.Domain.Enums.TextAlignment;

namespace Client.Cli.Definitions.Banners
{
    /// <summary>
    /// Every option property is a raw string set from the command line. Conversion and range checks
    /// happen only inside ExecuteAsync, so a bad value surfaces as a CommandException at execution
    /// rather than during ValidateContent.
    /// </summary>
    public class AddBannerRequestDefinition : RequestDefinition
    {
        /// <summary>
        /// Parses option strings into bools, ints, colours and minutes, and applies the string
        /// length limits.
        /// </summary>
        private readonly IDtoRequestFactory requestFactory;
        /// <summary>
        /// Makes every server call here: the support check, definition lookups, the default model,
        /// font lists and the final add.
        /// </summary>
        private readonly IServiceExecutionWrapper serviceExecutionWrapper;
        /// <summary>
        /// Used only to check the banner text as a URL when the banner is RSS.
        /// </summary>
        private readonly IUriAbstraction uriAbstraction;

        /// <summary>
        /// requestFactory and sourceDefinitionService are also passed on to the base
        /// RequestDefinition.
        /// </summary>
        public AddBannerRequestDefinition(IDtoRequestFactory requestFactory, IServiceExecutionWrapper serviceExecutionWrapper, ISourceDefinitionService sourceDefinitionService, IUriAbstraction uriAbstraction) : base(requestFactory, sourceDefinitionService)
        {
            this.requestFactory = requestFactory;
            this.serviceExecutionWrapper = serviceExecutionWrapper;
            this.uriAbstraction = uriAbstraction;
        }

        [CliOption("-bna", "-banneradd", "The friendly name for a Banner being added, required for adding a Banner.", @"
Target:
Wcmd.exe -machine=demo-machine:8081 -banneradd=<banner name> -bannertext=<text>")]
        public string BannerName { get; set; }

        [CliOption("-bnt", "-bannertext", "The Text or RSS URL given to a Banner as adding to the wall, required for adding a Banner.", @"
Target:
Wcmd.exe -machine=demo-machine:8081 -banneradd=<banner name> -bannertext=<text>")]
        public string BannerText { get; set; }

        /// <summary>
        /// Parsed with ConvertInputToBool only when non-empty; when it is left unset, the server
        /// default's IsRssStream decides the banner type.
        /// </summary>
        [CliOption("-bnir", "-bannerisrss", @"Set banner is RSS or text, ""true"" or ""false"". Used as part of the definition of a Banner, default is false.", @"
Target:
Wcmd.exe -machine=demo-machine:8081 -banneradd=<banner name> -bannertext=<text> -bannerisrss=true", true)]
        public string IsRss { get; set; }

        /// <summary>
        /// Matched case-insensitively against the server's font list, but stored exactly as typed.
        /// </summary>
        [CliOption("-f", "-font", @"Sets the Font using the name of an installed font. Used as part of the definition of a banner, default ""Consolas"" or ""<first alphabetical found font>""", @"
Target:
Wcmd.exe -machine=demo-machine:8081 -banneradd=<banner name> -bannertext=<text> -font=arial", true)]
        public string Font { get; set; }

        [CliOption("-fs", "-fontsize", @"Sets the Font size.  Used as part of the definition of a banner (6-450), default ""72""", @"
Target:
Wcmd.exe -machine=demo-machine:8081 -banneradd=<banner name> -bannertext=<text> -fontsize=350", true)]
        public string FontSize { get; set; }

        [CliOption("-bnfc", "-bannerfontcolour", @"Sets the Banner's font colour, in the format ""alpha,red,green,blue"" in the range 0-255. Used as part of the definition of a banner, default ""255,255,255,255""", @"
Target:
Wcmd.exe -machine=demo-machine:8081 -banneradd=<banner name> -bannertext=<text> -bannerfontcolour=255,100,0,255", true)]
        public string FontColour { get; set; }

        [CliOption("-bnbc", "-bannerbackcolour", @"Sets the Banner's background colour, in the format ""alpha,red,green,blue"" in the range 0-255. Used as part of the definition of a banner, default ""255,0,0,255""", @"
Target:
Wcmd.exe -machine=demo-machine:8081 -banneradd=<banner name> -bannertext=<text> -bannerfontcolour=255,0,0,100", true)]
        public string BackgroundColour { get; set; }

        [CliOption("-bnm", "-bannermargin", @"Sets the Banner's vertical margin. Used as part of the definition of a banner, default ""0""", @"
Target:
Wcmd.exe -machine=demo-machine:8081 -banneradd=<banner name> -bannertext=<text> -bannermargin=100", true)]
        public string Margin { get; set; }

        [CliOption("-bnss", "-bannerspeed", @"Sets the scrolling speed for the Banner, using ""Off"", ""Slow"", ""Medium"" or ""Fast"". Used as part of the definition of a banner, default ""Medium"".", @"
Target:
Wcmd.exe -machine=demo-machine:8081 -banneradd=<banner name> -bannertext=<text> -bannerspeed=off", true)]
        public string ScrollSpeed { get; set; }

        [CliOption("-bnsd", "-bannerdirection", @"Sets the scrolling direction for the Banner, using ""Left"", or ""Right"". Used as part of the definition of a banner, default ""Left"".", @"
Target:
Wcmd.exe -machine=demo-machine:8081 -banneradd=<banner name> -bannertext=<text> -bannerdirection=right", true)]
        public string ScrollDirection { get; set; }

        [CliOption("-bnbs", "-bannerblink", @"Sets the blink speed for the Banner, using ""Off"", ""Slow"", ""Medium"" or ""Fast"". Used as part of the definition of a banner, default ""Off"".", @"
Target:
Wcmd.exe -machine=demo-machine:8081 -banneradd=<banner name> -bannertext=<text> -bannerblink=off", true)]
        public string BlinkSpeed { get; set; }

        [CliOption("-bnrt", "-bannerrsstime", @"Sets the refresh time for the RSS feed used by the Banner, using format ""HH:MM"". Used as part of the definition of a banner, default ""00:10"".", @"
Target:
Wcmd.exe -machine=demo-machine:8081 -banneradd=<banner name> -bannertext=<text> -bannerrsstime=1:20", true)]
        public string RssTime { get; set; }

        [CliOption("-bnft", "-bannerrssfeedtype", @"Sets the Feed Type for the RSS used by the Banner, using format ""brief"" or ""full"". Used as part of the definition of a banner, default ""full"".", @"
Target:
Wcmd.exe -machine=demo-machine:8081 -banneradd=<banner name> -bannertext=<text> -bannerrssfeedtype=full", true)]
        public string RssFeedType { get; set; }

        [CliOption("-bnrd", "-bannerrssdelimiter", @"Sets the delimiter for the RSS used by the Banner, limited to 10 character. Used as part of the definition of a banner, default ""Black Circle Character"".", @"
Target:
Wcmd.exe -machine=demo-machine:8081 -banneradd=<banner name> -bannertext=<text> -bannerrssdelimiter=<=>", true)]
        public string RssDelimiter { get; set; }

        [CliOption("-bnrs", "-bannerrssseparator", @"Sets the separator for the RSS used by the Banner, limited to 10 character. Used as part of the definition of a banner, default ""-"".", @"
Target:
Wcmd.exe -machine=demo-machine:8081 -banneradd=<banner name> -bannertext=<text> -bannerrssseparator=<=>", true)]
        public string RssSeparator { get; set; }

        /// <summary>
        /// Accepted only when the final scroll speed is Off. The word center maps to
        /// TextAlignment.Centre, and other spellings are rejected.
        /// </summary>
        [CliOption("-al", "-alignment", @"Sets the content alignment for a static banners, in the format left, center or right. Used as part of the definition of a banner, default ""Center"".", @"
Target:
Wcmd.exe -machine=demo-machine:8081 -banneradd=<banner name> -bannertext=<text> -alignment=left -bannerspeed=off", true)]
        public string Alignment { get; set; }

        /// <summary>
        /// True maps to MediaLocation.GlobalData and false to LocalData; when empty, the default
        /// model's location is kept.
        /// </summary>
        [CliOption("-sh", "-shared", @"Used in conjunction with the -addinput or -banneradd switch. Used to specify a global or local wall content repository", @"
The following example adds a new source, favourite or banner and sets the shared switch to false which constrains the element to the specified wall
Setting the -shared switch to true would mean that the element is a shared resource across walls

Target:
Wcmd.exe -machine=demo-machine:8081 -provider=IpDecode -alias=""MyNewCamera"" -addinput=""rtsp://10.0.0.5:553/Camera1?type=h264"" -shared=false -readonly=true

or

Wcmd.exe -machine=demo-machine:8081 -banneradd=<banner name> -bannertext=<text> -shared=false", true)]
        public string Shared { get; set; }

        /// <summary>
        /// The name and the text must both be present, not whitespace and not equal to the
        /// FieldBlank key; every other option is optional at this stage.
        /// </summary>
        public override void ValidateContent()
        {
            AllCriteriaSatisfied = !string.IsNullOrWhiteSpace(BannerName) && BannerName != FieldBlank.GetKey && !string.IsNullOrWhiteSpace(BannerText) && BannerText != FieldBlank.GetKey;
        }

        public override async Task<string> ExecuteAsync()
        {
            // Checked first, so an unsupported server fails with UnsupportedCommand before any
            // definitions are fetched.
            var isEnabled = await serviceExecutionWrapper.GetBannerSupportedAsync();
            if (!isEnabled)
            {
                throw new CommandException(ExitCodes.UnsupportedCommand, string.Format("The servers license or driver does not support {0}", "Banners"));
            }

            // Names are compared with ordinal, case-sensitive string equality, so Lobby and lobby
            // count as different banners.
            var existingBannerDefinitions = await serviceExecutionWrapper.GetBannerDefinitionAsync();
            if (existingBannerDefinitions.Any(x => x.Name == BannerName))
            {
                throw new CommandException(ExitCodes.BannerAlreadyExists, string.Format("'{0}' Already Exists", BannerName));
            }

            // The server's default definition is the base model. Each option below overwrites one
            // field only when supplied, so unspecified settings keep the server defaults.
            var defaultModel = await serviceExecutionWrapper.GetDefaultBannerDefinitionAsync();
            defaultModel.Name = BannerName;
            // Settled before anything else changes the model, because the text routing below and
            // the RSS-only option checks both depend on it.
            defaultModel.IsRssStream = !ValueGuard.IsNullOrEmpty(IsRss) ? requestFactory.ConvertInputToBool(IsRss) : defaultModel.IsRssStream;

            if (defaultModel.IsRssStream)
            {
                // For an RSS banner the text must be a valid URL; it becomes RssUrl and TextField
                // is cleared. A text banner gets the reverse, so only one of the two fields holds
                // content.
                if (!uriAbstraction.IsUriValid(BannerText))
                {
                    throw new CommandException(ExitCodes.InvalidCommandValue, $"Invalid Banner Uri - RSS string not a URL or fails to start with http:// or https://");
                }
                defaultModel.RssUrl = BannerText;
                defaultModel.TextField = string.Empty;
            }
            else
            {
                defaultModel.RssUrl = string.Empty;
                defaultModel.TextField = BannerText;
            }

            if (!ValueGuard.IsNullOrEmpty(Shared))
            {
                defaultModel.MediaLocation = requestFactory.ConvertInputToBool(Shared) ? MediaLocation.GlobalData : MediaLocation.LocalData;
            }

            // Colour strings are converted by the factory from the alpha,red,green,blue form, with
            // a label naming the setting.
            defaultModel.FontColour = !ValueGuard.IsNullOrEmpty(FontColour) 
                ? requestFactory.ConvertInputToColourDtoWithAlpha(FontColour, "Banner Font colour") 
                : defaultModel.FontColour;

            // Fetched whether or not a font was given, because both the explicit font check and
            // the fallback font choice need the server's font list.
            var availableContent = await serviceExecutionWrapper.GetOsdAvailableSettingsLists();
            if (!string.IsNullOrWhiteSpace(Font))
            {
                // Example: -font=arial passes when the server lists Arial, and FontName is then
                // stored as arial.
                if (!availableContent.Fonts.Any(x => x.Equals(Font, System.StringComparison.InvariantCultureIgnoreCase)))
                {
                    throw new CommandException(ExitCodes.InvalidCommandValue,
                        string.Format("{0} font not found. Use -osdfonts to get a list of supported/installed fonts for this server", Font));
                }

                defaultModel.FontName = Font;
            }
            else
            {
                // With no font option and no default font, Consolas is chosen if installed;
                // otherwise the first font in the server's list is used.
                if (ValueGuard.IsNullOrEmpty(defaultModel.FontName))
                {
                    defaultModel.FontName = availableContent.Fonts.FirstOrDefault(x => x.Equals("Consolas", System.StringComparison.InvariantCultureIgnoreCase)) ??
                        availableContent.Fonts.First();
                }
            }

            // Font size must lie from 6 to 450, bounds passed to ConvertInputToInt.
            defaultModel.FontSize = !ValueGuard.IsNullOrEmpty(FontSize) 
                ? requestFactory.ConvertInputToInt(FontSize, "Banner Font size", 6, 450) 
                : defaultModel.FontSize;

            defaultModel.BackgroundColour = !ValueGuard.IsNullOrEmpty(BackgroundColour) 
                ? requestFactory.ConvertInputToColourDtoWithAlpha(BackgroundColour, "Banner background colour") 
                : defaultModel.BackgroundColour;

            // The margin has only a lower bound, of zero.
            defaultModel.Margin = !ValueGuard.IsNullOrEmpty(Margin) 
                ? requestFactory.ConvertInputToInt(Margin, "Banner Vertical Margin", 0, int.MaxValue) 
                : defaultModel.Margin;

            // Each helper returns the model's current value when its option is empty, so these
            // calls leave alone any default the user did not override. Scroll speed must be set
            // here before the alignment check reads it.
            defaultModel.FlashSpeed = GetBlinkSpeed(defaultModel);
            defaultModel.ScrollSpeed = GetScrollSpeed(defaultModel);
            defaultModel.IsDirectionRight = GetDirection(defaultModel);

            // RSS-only options on a text banner are an error rather than being ignored. For
            // example, -bannerrsstime=1:20 with -bannerisrss=false throws InvalidCommand.
            if (!defaultModel.IsRssStream)
            {
                if (!ValueGuard.IsNullOrEmpty(RssDelimiter)
                    || !ValueGuard.IsNullOrEmpty(RssFeedType)
                    || !ValueGuard.IsNullOrEmpty(RssTime)
                    || !ValueGuard.IsNullOrEmpty(RssSeparator))
                {
                    throw new CommandException(ExitCodes.InvalidCommand, "Invalid RSS commands provided for basic text Banner.");
                }
            }
            else
            {
                // Delimiter and separator are tested with IsNull, so any supplied value is
                // checked. A value equal to the FieldBlank key throws "Command value missing", and
                // anything over 10 characters fails TestStringLimit.
                if (!ValueGuard.IsNull(RssDelimiter))
                {
                    if (RssDelimiter == FieldBlank.GetKey)
                    {
                        throw new CommandException(ExitCodes.InvalidCommand, "Command value missing.");
                    }

                    requestFactory.TestStringLimit(RssDelimiter, 10, "RSS Delimiter");
                    defaultModel.RssDelimiter = RssDelimiter;
                }

                if (!ValueGuard.IsNull(RssSeparator))
                {
                    if (RssSeparator == FieldBlank.GetKey)
                    {
                        throw new CommandException(ExitCodes.InvalidCommand, "Command value missing.");
                    }

                    requestFactory.TestStringLimit(RssSeparator, 10, "RSS Separator");
                    defaultModel.RssSeparator = RssSeparator;
                }

                // Feed type and refresh time fall back to the default model when empty; the time
                // string is converted to minutes by the factory.
                defaultModel.IsRssBrief = GetRssFeedType(defaultModel);
                defaultModel.RssRefreshTimeInMinutes = !ValueGuard.IsNullOrEmpty(RssTime) 
                    ? requestFactory.ConvertInputToTimeInMinutes(RssTime, 23, false) 
                    : defaultModel.RssRefreshTimeInMinutes;
            }

            if (!ValueGuard.IsNullOrEmpty(Alignment))
            {
                // Reads the scroll speed already resolved above, so with no -bannerspeed the
                // default model's speed decides. For example, -alignment=left alone throws unless
                // the default speed is Off.
                if (defaultModel.ScrollSpeed != BannerScrollSpeed.Off)
                {
                    throw new CommandException(ExitCodes.InvalidCommandValue, "Cannot set the banner alignment whilst the scroll speed is not set to OFF.");
                }

                // Matching ignores case through ToLower; only left, center and right are accepted.
                switch (Alignment.ToLower())
                {
                    case "left":
                        defaultModel.TextAlignment = TextAlignment.Left;
                        break;

                    case "center":
                        defaultModel.TextAlignment = TextAlignment.Centre;
                        break;

                    case "right":
                        defaultModel.TextAlignment = TextAlignment.Right;
                        break;

                    default:
                        throw new CommandException(ExitCodes.InvalidCommandValue, "Invalid Alignment string.");
                }
            }

            // The fully merged default model is sent as the new definition.
            await serviceExecutionWrapper.AddBannerDefinitionAsync(new NewBannerDefinitionRequest
            {
                EditModel = defaultModel
            });

            // Success returns an empty result; every validation failure above is reported by
            // throwing.
            return string.Empty;
        }

        /// <summary>
        /// Maps left to false and right to true for IsDirectionRight, ignoring case. An empty
        /// option keeps the model's current direction, and any other word throws
        /// InvalidCommandValue.
        /// </summary>
        private bool GetDirection(BannerDefinitionEditDto model)
        {
            if (ValueGuard.IsNullOrEmpty(ScrollDirection))
            {
                return model.IsDirectionRight;
            }

            switch (ScrollDirection.ToLower())
            {
                case "left":
                    return false;

                case "right":
                    return true;

                default:
                    throw new CommandException(ExitCodes.InvalidCommandValue, "Invalid Banner flow direction format value, left or right.");
            }
        }

        /// <summary>
        /// Maps full to false and brief to true for IsRssBrief; an empty option keeps the model's
        /// value, and anything else throws.
        /// </summary>
        private bool GetRssFeedType(BannerDefinitionEditDto model)
        {
            if (ValueGuard.IsNullOrEmpty(RssFeedType))
            {
                return model.IsRssBrief;
            }

            switch (RssFeedType.ToLower())
            {
                case "full":
                    return false;

                case "brief":
                    return true;

                default:
                    throw new CommandException(ExitCodes.InvalidCommandValue, "Invalid RSS Feed Type format value, brief or full.");
            }
        }

        /// <summary>
        /// Maps off, slow, medium and fast to BannerScrollSpeed ignoring case, so FAST gives Fast;
        /// an empty option returns the model's current speed.
        /// </summary>
        private BannerScrollSpeed GetScrollSpeed(BannerDefinitionEditDto model)
        {
            if (ValueGuard.IsNullOrEmpty(ScrollSpeed))
            {
                return model.ScrollSpeed;
            }

            switch (ScrollSpeed.ToLower())
            {
                case "off":
                    return BannerScrollSpeed.Off;
                case "slow":
                    return BannerScrollSpeed.Slow;
                case "medium":
                    return BannerScrollSpeed.Medium;
                case "fast":
                    return BannerScrollSpeed.Fast;

                default:
                    throw new CommandException(ExitCodes.InvalidCommandValue, $"Invalid {"Scroll"} Speed format value, off, slow, medium or fast.");
            }
        }

        /// <summary>
        /// Same mapping as GetScrollSpeed but onto BannerBlinkSpeed, and the result is written to
        /// the model's FlashSpeed.
        /// </summary>
        private BannerBlinkSpeed GetBlinkSpeed(BannerDefinitionEditDto model)
        {
            if (ValueGuard.IsNullOrEmpty(BlinkSpeed))
            {
                return model.FlashSpeed;
            }

            switch (BlinkSpeed.ToLower())
            {
                case "off":
                    return BannerBlinkSpeed.Off;
                case "slow":
                    return BannerBlinkSpeed.Slow;
                case "medium":
                    return BannerBlinkSpeed.Medium;
                case "fast":
                    return BannerBlinkSpeed.Fast;

                default:
                    throw new CommandException(ExitCodes.InvalidCommandValue, $"Invalid {"Blink"} Speed format value, off, slow, medium or fast.");
            }
        }
    }
}
