/*
 * Serves as the shared base for OSD commands: it holds the -id, margin, alignment, scaling and
 * background options and turns them into an OsdBackgroundPositionDto. CreateBackgroundPositionDto
 * starts from a default DTO supplied by the caller and replaces a field only when its option was
 * given. It validates each supplied value and throws CommandException with InvalidCommandValue on
 * bad input. GetColourDto parses comma-separated colour strings into a ColourDto and serves both
 * the background colour here and the font colour in ApplyOsdTextDefinition.
 */
using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Exceptions;
using Client.Cli.Factory;
using Client.Cli.Services;
using Client.Cli.WebAPI.WallServer;
using Core.Utility;
using System;
using System.Windows;
using AlignmentArea = Server.WebAPI.Interface.Models.Enums.AlignmentArea;

namespace Client.Cli.Definitions.OSD
{
    public abstract class OsdBaseDefinition : RequestDefinition
    {
        #region Public Properties
        [CliOption("-id", "-id", "Allows you to target a specific window using its unique ID.  Only one window can exist on the wall at any one time with this ID", "\r\nWcmd.exe -machine=demo-machine:8081 -id=<window id>\r\n\r\nYou will use this with any command that interacts with a window.  An example of its usage could be\r\n\r\nWcmd.exe -id=1 -provider=Capture -input=1 -window=0,0,1920,1080\r\n\r\nYou can also set various window properties using only the Id, an example of these is shown below\r\n\r\n\r\nWcmd.exe -machine=demo-machine:8081 -id=1 -rotate=90\r\nWcmd.exe -machine=demo-machine:8081 -id=1 -audio=on\r\nWcmd.exe -machine=demo-machine:8081 -id=1 -sendto=back\r\nWcmd.exe -machine=demo-machine:8081 -id=1 -windowstyle=borderandtitlebar\r\nWcmd.exe -machine=demo-machine:8081 -id=1 -aspectratio=false\r\n")]
        public string Id { get; set; }

        [CliOption("-osdm", "-osdmargins", "Sets the margins around the OSD draw area, in the format left, top, right, bottom side.  Used as part of the definition of an OSD, default \"0,0,0,0\".", "\r\nTarget:\r\nWcmd -machine=demo-machine -id=1 -osdtext=<text> -osdmargins=10,10,20,20", true)]
        public string Margin { get; set; }

        [CliOption("-osdha", "-osdhalignment", "Sets the OSD content Horizontal alignment, in the format left, center or right.  Used as part of the definition of an OSD, default \"left\".", "\r\nTarget:\r\nWcmd -machine=demo-machine -id=1 -osdtext=<text> -osdhalignment=left", true)]
        public string HorizontalAlignment { get; set; }

        [CliOption("-osdva", "-osdvalignment", "Sets the OSD content Vertical alignment, in the format top, center or bottom.  Used as part of the definition of an OSD, default \"top\".", "\r\nTarget:\r\nWcmd -machine=demo-machine -id=1 -osdtext=<text> -osdvalignment=top", true)]
        public string VerticalAlignment { get; set; }

        [CliOption("-osds", "-osdscaled", "Sets the OSD content to scale with window size or be fixed sized using \"scaled\" or \"fixed\".  Used as part of the definition of an OSD, default \"fixed\".", "\r\nTarget:\r\nWcmd -machine=demo-machine -id=1 -osdtext=<text> -osdscaled=fixed", true)]
        public string Scaled { get; set; }

        [CliOption("-osdbt", "-osdbtransparent", "Sets the OSD content's background to be transparent, \"true\" or \"false\".  Used as part of the definition of an OSD, default \"false\".", "\r\nTarget:\r\nWcmd -machine=demo-machine -id=1 -osdtext=<text> -osdbtransparent=true", true)]
        public string IsBackgroundTransparent { get; set; }

        [CliOption("-osdbc", "-osdbcolour", "Sets the OSD content's background colour, in the format \"alpha,red,green,blue\" in the range 0-255.  Used as part of the definition of an OSD, default \"255,0,0,0\".", "\r\nTarget:\r\nWcmd -machine=demo-machine -id=1 -osdtext=<text> - osdbcolour=255,0,0,0", true)]
        public string BackgroundColour { get; set; }

        #endregion
        #region Protected Properties

        /// <summary>
        /// Exposed to derived classes for the factory's bool and int conversions; the same instance
        /// is also passed to the base constructor.
        /// </summary>
        protected IDtoRequestFactory RequestFactory { get; }
        #endregion

        protected OsdBaseDefinition(IDtoRequestFactory requestFactory, ISourceDefinitionService sourceDefinitionService) : base(requestFactory, sourceDefinitionService)
        {
            RequestFactory = requestFactory;
        }

        /// <summary>
        /// Builds a new DTO rather than editing the default; defaultBackgroundPositionDto must be
        /// non-null, since its fields are read whenever an option is omitted.
        /// </summary>
        public OsdBackgroundPositionDto CreateBackgroundPositionDto(OsdBackgroundPositionDto defaultBackgroundPositionDto)
        {
            var osdBackgroundPositionDto = new OsdBackgroundPositionDto();

            if (ValueGuard.IsNullOrEmpty(Margin))
            {
                osdBackgroundPositionDto.LeftMargin = defaultBackgroundPositionDto.LeftMargin;
                osdBackgroundPositionDto.RightMargin = defaultBackgroundPositionDto.RightMargin;
                osdBackgroundPositionDto.TopMargin = defaultBackgroundPositionDto.TopMargin;
                osdBackgroundPositionDto.BottomMargin = defaultBackgroundPositionDto.BottomMargin;
            }
            else
            {
                try
                {
                    // Margin goes through Rect.Parse as four comma-separated numbers in
                    // left,top,right,bottom order, mapped from X, Y, Width and Height:
                    // '10,10,20,20' gives Left 10, Top 10, Right 20, Bottom 20. The int casts
                    // truncate fractions, so '10.7' becomes 10.
                    var rect = Rect.Parse(Margin);
                    osdBackgroundPositionDto.LeftMargin = (int)rect.X;
                    osdBackgroundPositionDto.RightMargin = (int)rect.Width;
                    osdBackgroundPositionDto.TopMargin = (int)rect.Y;
                    osdBackgroundPositionDto.BottomMargin = (int)rect.Height;
                }
                catch
                {
                    // Any exception from parsing is reported as this single format error; the
                    // original exception is not passed on.
                    throw new CommandException(ExitCodes.InvalidCommandValue, $"'{"OSD Margin"}' must be integer in the format \"0,0,0,0\"");
                }

                // Checked after the int casts, so a value such as -0.5 truncates to 0 and passes.
                if (osdBackgroundPositionDto.LeftMargin < 0
                    || osdBackgroundPositionDto.RightMargin < 0
                    || osdBackgroundPositionDto.TopMargin < 0
                    || osdBackgroundPositionDto.BottomMargin < 0)
                {
                    throw new CommandException(ExitCodes.InvalidCommandValue, $"{"OSD Margin"} value must be a positive integer.");
                }
            }

            if (ValueGuard.IsNullOrEmpty(Scaled))
            {
                osdBackgroundPositionDto.IsOsdScaled = defaultBackgroundPositionDto.IsOsdScaled;
            }
            else
            {
                // Matching is case-insensitive through ToLower: 'fixed' sets false, 'scaled' sets
                // true, and any other text fails.
                switch (Scaled.ToLower())
                {
                    case "fixed":
                        osdBackgroundPositionDto.IsOsdScaled = false;
                        break;
                    case "scaled":
                        osdBackgroundPositionDto.IsOsdScaled = true;
                        break;
                    default:
                        throw new CommandException(ExitCodes.InvalidCommandValue, "Invalid Scaled format value, scaled or fixed");
                }
            }

            // Transparency and background colour fall back independently, so giving only one
            // leaves the other at the default's value.
            osdBackgroundPositionDto.IsBackgroundTransparent =
                ValueGuard.IsNullOrEmpty(IsBackgroundTransparent)
                    ? defaultBackgroundPositionDto.IsBackgroundTransparent
                    : RequestFactory.ConvertInputToBool(IsBackgroundTransparent);
            // Unlike the font colour, the background colour expects all four values in
            // alpha,red,green,blue order.
            osdBackgroundPositionDto.BackgroundColour =
                ValueGuard.IsNullOrEmpty(BackgroundColour)
                    ? defaultBackgroundPositionDto.BackgroundColour
                    : GetColourDto(BackgroundColour, "OSD Background Colour");

            // With neither axis given, the default's alignment is copied here; the blocks below
            // still derive both axis strings from it, and the final switch sets Alignment again
            // from those strings.
            if (ValueGuard.IsNullOrEmpty(HorizontalAlignment) && ValueGuard.IsNullOrEmpty(VerticalAlignment))
            {
                osdBackgroundPositionDto.Alignment = defaultBackgroundPositionDto.Alignment;
            }

            // A missing axis is derived from the default alignment, so only the given axis
            // changes: default BottomRight with -osdhalignment=left gives vertical 'bottom' and
            // finally BottomLeft. Unlisted enum values fall back to left. The public property is
            // assigned, so the derived string stays on the instance.
            if (ValueGuard.IsNullOrEmpty(HorizontalAlignment))
            {
                switch (defaultBackgroundPositionDto.Alignment)
                {
                    case AlignmentArea.TopLeft:
                    case AlignmentArea.Left:
                    case AlignmentArea.BottomLeft:
                        HorizontalAlignment = "left";
                        break;
                    case AlignmentArea.Top:
                    case AlignmentArea.Center:
                    case AlignmentArea.Bottom:
                        HorizontalAlignment = "center";
                        break;
                    case AlignmentArea.TopRight:
                    case AlignmentArea.Right:
                    case AlignmentArea.BottomRight:
                        HorizontalAlignment = "right";
                        break;
                    default:
                        HorizontalAlignment = "left";
                        break;
                }
            }

            // Same derivation for the vertical axis, with 'top' as the fallback for unlisted enum
            // values.
            if (ValueGuard.IsNullOrEmpty(VerticalAlignment))
            {
                switch (defaultBackgroundPositionDto.Alignment)
                {
                    case AlignmentArea.TopLeft:
                    case AlignmentArea.Top:
                    case AlignmentArea.TopRight:
                        VerticalAlignment = "top";
                        break;
                    case AlignmentArea.Left:
                    case AlignmentArea.Center:
                    case AlignmentArea.Right:
                        VerticalAlignment = "center";
                        break;
                    case AlignmentArea.BottomLeft:
                    case AlignmentArea.Bottom:
                    case AlignmentArea.BottomRight:
                        VerticalAlignment = "bottom";
                        break;
                    default:
                        VerticalAlignment = "top";
                        break;
                }
            }

            // Combines the two axis strings case-insensitively into one of nine AlignmentArea
            // values; any other string on either axis throws InvalidCommandValue.
            switch (HorizontalAlignment.ToLower())
            {
                case "left":
                    if (VerticalAlignment.ToLower() == "top")
                    {
                        osdBackgroundPositionDto.Alignment = AlignmentArea.TopLeft;
                    }
                    else if (VerticalAlignment.ToLower() == "center")
                    {
                        osdBackgroundPositionDto.Alignment = AlignmentArea.Left;
                    }
                    else if (VerticalAlignment.ToLower() == "bottom")
                    {
                        osdBackgroundPositionDto.Alignment = AlignmentArea.BottomLeft;
                    }
                    else
                    {
                        throw new CommandException(ExitCodes.InvalidCommandValue, "Invalid Alignment string.");
                    }
                    break;
                case "center":
                    if (VerticalAlignment.ToLower() == "top")
                    {
                        osdBackgroundPositionDto.Alignment = AlignmentArea.Top;
                    }
                    else if (VerticalAlignment.ToLower() == "center")
                    {
                        osdBackgroundPositionDto.Alignment = AlignmentArea.Center;
                    }
                    else if (VerticalAlignment.ToLower() == "bottom")
                    {
                        osdBackgroundPositionDto.Alignment = AlignmentArea.Bottom;
                    }
                    else
                    {
                        throw new CommandException(ExitCodes.InvalidCommandValue, "Invalid Alignment string.");
                    }
                    break;
                case "right":
                    if (VerticalAlignment.ToLower() == "top")
                    {
                        osdBackgroundPositionDto.Alignment = AlignmentArea.TopRight;
                    }
                    else if (VerticalAlignment.ToLower() == "center")
                    {
                        osdBackgroundPositionDto.Alignment = AlignmentArea.Right;
                    }
                    else if (VerticalAlignment.ToLower() == "bottom")
                    {
                        osdBackgroundPositionDto.Alignment = AlignmentArea.BottomRight;
                    }
                    else
                    {
                        throw new CommandException(ExitCodes.InvalidCommandValue, "Invalid Alignment string.");
                    }
                    break;
                default:
                    throw new CommandException(ExitCodes.InvalidCommandValue, "Invalid Alignment string.");
            }

            return osdBackgroundPositionDto;
        }

        public override void ValidateContent()
        {
            // Only a non-empty Id is required here; ApplyOsdTextDefinition calls this and adds its
            // own condition.
            AllCriteriaSatisfied = !string.IsNullOrEmpty(Id);
        }

        /// <summary>
        /// Parses 'a,r,g,b' through Rect.Parse, mapping X, Y, Width and Height to A, R, G and B,
        /// then checks each part lies in 0 to 255. setAlpha only changes which format the error
        /// message names; four values are parsed either way, which is why ApplyOsdTextDefinition
        /// prepends '255,' to its three-part font colour.
        /// </summary>
        public ColourDto GetColourDto(string colour, string colourErrorText, bool setAlpha = true)
        {
            ColourDto colourDto;
            try
            {
                // The int casts truncate fractions, so '255,12.9,0,0' gives R=12.
                var rect = Rect.Parse(colour);
                colourDto = new ColourDto
                {
                    A = (int)rect.X,
                    R = (int)rect.Y,
                    G = (int)rect.Width,
                    B = (int)rect.Height
                };
            }
            catch
            {
                if (setAlpha)
                    throw new CommandException(ExitCodes.InvalidCommandValue, $"'{colourErrorText}' must be integer in the format \"0,0,0,0\"");
                throw new CommandException(ExitCodes.InvalidCommandValue, $"'{colourErrorText}' must be integer in the format \"0,0,0\"");
            }


            // The range is checked after the casts; for example, '256,0,0,0' fails here with
            // A=256.
            if (IsOutsideColourRange(colourDto.A) || IsOutsideColourRange(colourDto.R) || IsOutsideColourRange(colourDto.G) || IsOutsideColourRange(colourDto.B))
            {
                throw new CommandException(ExitCodes.InvalidCommandValue, "Each section of the colour range must between 0 and 255");
            }

            return colourDto;
        }

        private bool IsOutsideColourRange(int part)
        {
            // Both 0 and 255 count as inside the range.
            return part < 0 || part > 255;
        }
    }
}
