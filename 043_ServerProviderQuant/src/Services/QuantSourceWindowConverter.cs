/*
 * Turns the new-source and update-source messages into IQuantSourceWindow objects by copying their
 * fields one to one and then calling BuildPrettyName. The new-source conversion also copies
 * SwIdStr and DesktopName. The update conversion leaves those two unset, so callers receive them
 * at their defaults. The repository that handles updates applies the result through Update on the
 * stored window, whose own SwIdStr and DesktopName came from the new-source message. Neither
 * method checks msg for null before reading it.
 */
namespace Server.Provider.Quant.Services
{
    using Server.Domain.Models.Sources;

    using WallControlMessaging.Messages;

    public class QuantSourceWindowConverter : IQuantSourceWindowConverter
    {
        /// <summary>
        /// EncodedIcon from the message is stored as IconBase64, and every other field keeps its
        /// name.
        /// </summary>
        public IQuantSourceWindow ConvertMsgWcNewSourceWindowToQuantSourceWindow(MsgWcNewSourceWindow msg)
        {
            var quantSourceWindow = new QuantSourceWindow
                                        {
                                            SwIdStr = msg.SwIdStr,
                                            PwIdStr = msg.PwIdStr,
                                            ScDId = msg.ScDId,
                                            ScId = msg.ScId,
                                            PreloadId = msg.PreloadId,
                                            FullExePath = msg.FullExePath,
                                            FullFilePath = msg.FullFilePath,
                                            Title = msg.Title,
                                            IconBase64 = msg.EncodedIcon,
                                            AreaUnscaled_rDuVmm = msg.AreaUnscaled_rDuVmm,
                                            DesktopName = msg.DesktopName,
                                        };

            // Called after all fields are set, so the built name can draw on the copied values.
            quantSourceWindow.BuildPrettyName();
            return quantSourceWindow;
        }

        public IQuantSourceWindow ConvertMsgWcUpdateSourceWindowToQuantSourceWindow(MsgWcUpdateSourceWindow msg)
        {
            // SwIdStr and DesktopName are not set here, unlike in the new-source conversion.
            var quantSourceWindow = new QuantSourceWindow
                                        {
                                            PwIdStr = msg.PwIdStr,
                                            ScDId = msg.ScDId,
                                            ScId = msg.ScId,
                                            PreloadId = msg.PreloadId,
                                            FullExePath = msg.FullExePath,
                                            FullFilePath = msg.FullFilePath,
                                            Title = msg.Title,
                                            IconBase64 = msg.EncodedIcon,
                                            AreaUnscaled_rDuVmm = msg.AreaUnscaled_rDuVmm,
                                        };

            quantSourceWindow.BuildPrettyName();
            return quantSourceWindow;
        }
    }
}
