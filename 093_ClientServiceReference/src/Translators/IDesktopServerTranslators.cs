using Client.Domain.Models;
using Client.ServiceReference.WebAPI.DesktopServer;

namespace Client.ServiceReference.Translators
{
    public interface IDesktopServerTranslators
    {
        IDesktopServerInformationTranslator DesktopServerInformationTranslator { get; }
        IDisplayControlPowerStateTranslator DisplayControlPowerStateTranslator { get; }
        IDisplayControlPowerLevelTranslator DisplayControlPowerLevelTranslator { get; }
        IDisplayMemorySlotTranslator DisplayMemorySlotTranslator { get; }
        IDisplayBrightnessTranslator DisplayBrightnessTranslator { get; }
        IDisplayContrastTranslator DisplayContrastTranslator { get; }
    }

    public interface IDisplayBrightnessTranslator
    {
        /// <summary>
        /// Translates a DTO into a domain model.
        /// </summary>
        /// <param name="dto">DisplayControlBrightnessDto to be converted.</param>
        /// <returns>DisplayBrightness model.</returns>
        DisplayBrightness TranslateFromDto(DisplayControlBrightnessDto dto);
    }

    public interface IDisplayContrastTranslator
    {
        /// <summary>
        /// Translates a DTO into a domain model.
        /// </summary>
        /// <param name="dto">DisplayControlContrastDto to be converted.</param>
        /// <returns>DisplayContrast model.</returns>
        DisplayContrast TranslateFromDto(DisplayControlContrastDto dto);
    }

    public interface IDisplayControlPowerLevelTranslator
    {
        /// <summary>
        /// Translates a DTO to a domain model
        /// </summary>
        /// <param name="dto">Power level DTO</param>
        /// <returns>DisplayControlPowerLevel domain model.</returns>
        DisplayControlPowerLevel TranslateFromDto(DisplayControlPowerLevelDto dto);
    }

    public interface IDisplayControlPowerStateTranslator
    {
        /// <summary>
        /// Translates a DTO from a Wallserver DTO into a domain model.
        /// </summary>
        /// <param name="dto">Power state DTO</param>
        /// <returns>DisplayControlPowerState model.</returns>
        DisplayControlPowerState FromWallServerDto(Client.ServiceReference.WebAPI.WallServer.DisplayControlPowerStateDto dto);
        /// <summary>
        /// Translates a DTO from a Desktop Server DTO into a domain model.
        /// </summary>
        /// <param name="dto">Power state DTO</param>
        /// <returns>DisplayControlPowerState model.</returns>
        DisplayControlPowerState FromDesktopServerDto(Client.ServiceReference.WebAPI.DesktopServer.DisplayControlPowerStateDto dto);
    }

    public interface IDisplayControlScreenInfoTranslator
    {
        /// <summary>
        /// Translates a DTO to a D.C S.I
        /// </summary>
        /// <param name="screenDto">ScreenDto</param>
        /// <returns>display control screen info</returns>
        DisplayControlScreenInfo TranslateScreenDtoToDisplayControlScreenInfo(ScreenDto screenDto);
    }

    public interface IDisplayGroupTranslator
    {
        /// <summary>
        /// Translates a DTO to a D . G
        /// </summary>
        /// <param name="displayGroupDto">display group dto</param>
        DisplayGroup TranslateDtoToDisplayGroup(DisplayGroupDto displayGroupDto);
        /// <summary>
        /// Translates a DTO to a D . G with desktopOffset
        /// </summary>
        /// <param name="displayGroupDto">display group dto</param>
        /// <param name="desktopOffset">desktop offset</param>
        DisplayGroup TranslateDtoToDisplayGroup(DisplayGroupDto displayGroupDto, System.Drawing.Point desktopOffset);
        /// <summary>
        /// Translates a D . G to a DTO
        /// </summary>
        /// <param name="displayGroup">display group </param>
        DisplayGroupDto TranslateDisplayGroupToDto(DisplayGroup displayGroup);
    }

    public interface IDisplayMemorySlotTranslator
    {
        /// <summary>
        /// Translates a DTO to Display Memory Slot
        /// </summary>
        /// <param name="dto">DisplayMemorySlotsDto</param>
        /// <returns>DisplayMemorySlot</returns>
        DisplayMemorySlot TranslateFromDto(DisplayMemorySlotsDto dto);
    }
}
