namespace NativeAPIs.RgbManaged;

/// <summary>
/// RGB error code.
/// </summary>
public enum RgbErrorCode
{
    /// <summary>
    /// Driver specific.
    /// </summary>
    RGBERROR_BASE = 0x10000,

    /// <summary>
    /// Global rgb error.
    /// </summary>
    RGB_ERROR_BASE = 0x1160000,

    /// <summary>
    /// No error reported.
    /// </summary>
    RGBERROR_NO_ERROR = 0,

    /// <summary>
    /// No error reported.
    /// </summary>
    RGB_ERROR_NONE = RGBERROR_NO_ERROR,

    /// <summary>
    /// The driver is not found.
    /// </summary>
    RGBERROR_DRIVER_NOT_FOUND = 0x10000,

    /// <summary>
    /// Unable to load driver.
    /// </summary>
    RGBERROR_UNABLE_TO_LOAD_DRIVER,

    /// <summary>
    /// Hardware not found.
    /// </summary>
    RGBERROR_HARDWARE_NOT_FOUND,

    /// <summary>
    /// Invalid index.
    /// </summary>
    RGBERROR_INVALID_INDEX,

    /// <summary>
    /// Device is in-use.
    /// </summary>
    RGBERROR_DEVICE_IN_USE,

    /// <summary>
    /// Invalid capture handle.
    /// </summary>
    RGBERROR_INVALID_HRGBCAPTURE,

    /// <summary>
    /// Invalid pointer given by user.
    /// </summary>
    RGBERROR_INVALID_POINTER,

    /// <summary>
    /// Invalid size.
    /// </summary>
    RGBERROR_INVALID_SIZE,

    /// <summary>
    /// Invalid flags.
    /// </summary>
    RGBERROR_INVALID_FLAGS,

    /// <summary>
    /// Invalid device.
    /// </summary>
    RGBERROR_INVALID_DEVICE,

    /// <summary>
    /// Invalid source.
    /// </summary>
    RGBERROR_INVALID_INPUT,

    /// <summary>
    /// Invalid format.
    /// </summary>
    RGBERROR_INVALID_FORMAT = 0x1000D,

    /// <summary>
    /// Invalid VDIF clocks.
    /// </summary>
    RGBERROR_INVALID_VDIF_CLOCKS,

    /// <summary>
    /// Invalid phase setting.
    /// </summary>
    RGBERROR_INVALID_PHASE = 0x10011,

    /// <summary>
    /// Invalid brightness setting.
    /// </summary>
    RGBERROR_INVALID_BRIGHTNESS = 0x10013,

    /// <summary>
    /// Invalid contrast setting.
    /// </summary>
    RGBERROR_INVALID_CONTRAST,

    /// <summary>
    /// Invalid black level setting.
    /// </summary>
    RGBERROR_INVALID_BLACKLEVEL,

    /// <summary>
    /// Invalid sample rate was given.
    /// </summary>
    RGBERROR_INVALID_SAMPLERATE,

    /// <summary>
    /// Invalid pixel format was given.
    /// </summary>
    RGBERROR_INVALID_PIXEL_FORMAT,

    /// <summary>
    /// Invalid window handle given by user (NOT IMPLEMENTED).
    /// </summary>
    RGBERROR_INVALID_HWND,

    /// <summary>
    /// Not enough resources to complete the request.
    /// </summary>
    RGBERROR_INSUFFICIENT_RESOURCES,

    /// <summary>
    /// Not enough buffers to perform the request.
    /// </summary>
    RGBERROR_INSUFFICIENT_BUFFERS,

    /// <summary>
    /// Not enough host memory to complete the request.
    /// </summary>
    RGBERROR_INSUFFICIENT_MEMORY,

    /// <summary>
    /// No signal present.
    /// </summary>
    RGBERROR_SIGNAL_NOT_DETECTED,

    /// <summary>
    /// Invalid syncedge given for syncstrip generating device.
    /// </summary>
    RGBERROR_INVALID_SYNCEDGE,

    /// <summary>
    /// PROMs requires reprogramming.
    /// </summary>
    RGBERROR_OLD_FIRMWARE,

    /// <summary>
    /// Both HWND and cap->pfnFrameCapturedCallBack function pointer passed, close selection required - not both.
    /// </summary>
    RGBERROR_HWND_AND_FRAMECAPTUREDFN,

    /// <summary>
    /// HorActive scaled out of range for device).
    /// </summary>
    RGBERROR_HSCALED_OUT_OF_RANGE,

    /// <summary>
    /// VerActive scaled out of range for device.
    /// </summary>
    RGBERROR_VSCALED_OUT_OF_RANGE,

    /// <summary>
    /// (8xx) No scaling support.
    /// </summary>
    RGBERROR_SCALING_NOT_SUPPORTED,

    /// <summary>
    /// (xxxAcc/Meo) User's buffer insufficient for transfer.
    /// </summary>
    RGBERROR_BUFFER_TOO_SMALL,

    /// <summary>
    /// Horizontal dimension not word divisible.
    /// </summary>
    RGBERROR_HSCALE_NOT_WORD_DIVISIBLE,

    /// <summary>
    /// Horizontal dimension not dword divisible.
    /// </summary>
    RGBERROR_HSCALE_NOT_DWORD_DIVISIBLE,

    /// <summary>
    /// Size not word divisible.
    /// </summary>
    RGBERROR_HORADDRTIME_NOT_WORD_DIVISIBLE,

    /// <summary>
    /// Size not dword divisible.
    /// </summary>
    RGBERROR_HORADDRTIME_NOT_DWORD_DIVISIBLE,

    /// <summary>
    /// Version of driver are different.
    /// </summary>
    RGBERROR_VERSION_MISMATCH,

    /// <summary>
    /// User buffers may have changed.
    /// </summary>
    RGBERROR_ACC_REALLOCATE_BUFFERS,

    /// <summary>
    /// Buffer not from RGBAlloc or already User File.
    /// </summary>
    RGBERROR_BUFFER_NOT_VALID,

    /// <summary>
    /// RGBFree called with buffers still in allocation.
    /// </summary>
    RGBERROR_BUFFERS_STILL_ALLOCATED,

    /// <summary>
    /// WaitForCapture called but no notification method selected.
    /// </summary>
    RGBERROR_NO_NOTIFICATION_SET,

    /// <summary>
    /// RGBWaitForCapture called but capture is disabled.
    /// </summary>
    RGBERROR_CAPTURE_DISABLED,

    /// <summary>
    /// Pixel format selected is not valid for input type.
    /// </summary>
    RGBERROR_INVALID_PIXELFORMAT,

    /// <summary>
    /// Attempt to commmit USER_FILE buffer to capture task.
    /// </summary>
    RGBERROR_ILLEGAL_CALL,

    /// <summary>
    /// Attempt to write device EDID with capture outstanding.
    /// </summary>
    RGBERROR_CAPTURE_OUTSTANDING,

    /// <summary>
    ///  (IMX) Video mode is not present in modes database.
    /// </summary>
    RGBERROR_MODE_NOT_FOUND,

    /// <summary>
    /// Doesn't exist.
    /// </summary>
    RGBERROR_CANNOT_DETECT,

    /// <summary>
    ///  (IMX) No mode database has been loaded.
    /// </summary>
    RGBERROR_NO_MODE_DATABASE,

    /// <summary>
    /// (IMX) Cannot delete modes.ert, use MODES.LST.
    /// </summary>
    RGBERROR_CANT_DELETE_MODE,

    /// <summary>
    /// Unable to create mutex.
    /// </summary>
    RGBERROR_MUTEX_FAILURE,

    /// <summary>
    /// Unable to create thread.
    /// </summary>
    RGBERROR_THREAD_FAILURE,

    /// <summary>
    /// No completion status for frame data.
    /// </summary>
    RGBERROR_NO_COMPLETION,

    /// <summary>
    /// Insufficient resources to complete the request (from HAlloc).
    /// </summary>
    RGBERROR_INSUFFICIENT_RESOURCES_HALLOC,

    /// <summary>
    /// Insufficient resources to complete the request (from RGBList).
    /// </summary>
    RGBERROR_INSUFFICIENT_RESOURCES_RGBLIST,

    /// <summary>
    /// Device not ready.
    /// </summary>
    RGBERROR_DEVICE_NOT_READY,

    /// <summary>
    /// Size not Quad word divisible.
    /// </summary>
    RGBERROR_HORADDRTIME_NOT_QWORD_DIVISIBLE,

    /// <summary>
    /// Horizontal dimension not quad word divisible.
    /// </summary>
    RGBERROR_HSCALE_NOT_QWORD_DIVISIBLE,

    /// <summary>
    /// Invalid Aoi dimensions.
    /// </summary>
    RGBERROR_INVALID_AOI,

    /// <summary>
    /// AOI not quad word alined.
    /// </summary>
    RGBCAPTURE_AOI_NOT_QWORD_ALIGNED = 0x1003D,

    /// <summary>
    /// AOI not dword alined.
    /// </summary>
    RGBCAPTURE_AOI_NOT_DWORD_ALIGNED,

    /// <summary>
    /// (xxxAcc/Meo) No syncstrip establised.
    /// </summary>
    RGBERROR_INVALID_HTIMINGS,

    /// <summary>
    /// (xxxAcc/Meo) Incoming pixel pitch not as expected.
    /// </summary>
    RGBERROR_INVALID_PITCH,

    /// <summary>
    /// (xxxAcc/Meo) Incoming pixel count not as expected.
    /// </summary>
    RGBERROR_INVALID_PIXELCOUNT,

    /// <summary>
    /// Drivers only allow flashing.
    /// </summary>
    RGBERROR_FLASH_ONLY,

    /// <summary>
    /// Problem loading CPU code.
    /// </summary>
    RGBERROR_CPU_CODE_LOAD_FAILED,

    /// <summary>
    /// IRQ line failure.
    /// </summary>
    RGBERROR_IRQ_LINE_FAILED,

    /// <summary>
    /// CPU code load error.
    /// </summary>
    RGBERROR_CPU_CODE_LOAD_ERROR,

    /// <summary>
    /// CPU code startup error.
    /// </summary>
    RGBERROR_CPU_STARTUP_UNSIGNALLED,

    /// <summary>
    /// Integrity check failure.
    /// </summary>
    RGBERROR_HW_INTEGRITY_VIOLATION,

    /// <summary>
    /// Memory test failed.
    /// </summary>
    RGBERROR_MEMORY_TEST_FAILED,

    /// <summary>
    /// PCI transfer failed.
    /// </summary>
    RGBERROR_PCI_BUS_FAILURE,

    /// <summary>
    /// No handshake established for bus mastering transfers.
    /// </summary>
    RGBERROR_CPU_NO_HANDSHAKE,

    /// <summary>
    /// Invalid vertical timing parameters.
    /// </summary>
    RGBERROR_INVALID_VTIMINGS,

    /// <summary>
    /// Section 5.
    /// </summary>
    RGBERROR_INVALID_ENVIRONMENT,

    /// <summary>
    /// Edid file not found.
    /// </summary>
    RGBERROR_FILE_NOT_FOUND,

    /// <summary>
    /// Invalid Gain setting
    /// </summary>
    RGBERROR_INVALID_GAIN,

    /// <summary>
    /// Invalid Offset setting.
    /// </summary>
    RGBERROR_INVALID_OFFSET,

    /// <summary>
    /// Can't adjust dvi with local edids installed.
    /// </summary>
    RGBERROR_CANT_ADJUST_DVI,

    /// <summary>
    /// Incompatible interface type to RGB hardware
    /// </summary>
    RGBERROR_INCOMPATIBLE_INTERFACE,

    /// <summary>
    /// Flash write operation already progress.
    /// </summary>
    RGBERROR_FLASH_INPROGRESS,

    /// <summary>
    /// Invalid Saturation setting.
    /// </summary>
    RGBERROR_INVALID_SATURATION,

    /// <summary>
    /// Invalid Hue setting.
    /// </summary>
    RGBERROR_INVALID_HUE,

    /// <summary>
    /// Invalid video standard.
    /// </summary>
    RGBERROR_INVALID_VIDEOSTANDARD,

    /// <summary>
    /// Invalid deinterlace mode.
    /// </summary>
    RGBERROR_INVALID_DEINTERLACE,

    /// <summary>
    /// No support for rotation on this RGB hardware.
    /// </summary>
    RGBERROR_ROTATION_NOT_SUPPORTED,

    /// <summary>
    /// Unknown angle of rotation invalid
    /// </summary>
    RGBERROR_INVALID_ROTATION_ANGLE,

    /// <summary>
    /// No support for EDIDing in this RGB hardware.
    /// </summary>
    RGBERROR_EDID_NOT_SUPPORTED,

    /// <summary>
    /// Incompatible hardware encountered.
    /// </summary>
    RGBERROR_INCOMPATIBLE_HARDWARE,

    /// <summary>
    /// Invalid EDID.
    /// </summary>
    RGBERROR_INVALID_EDID = 0x1005C,

    /// <summary>
    /// Could not verify EDID just written in EEPROM.
    /// </summary>
    RGBERROR_EDID_VERIFY,

    /// <summary>
    /// I2C stuck low.
    /// </summary>
    RGBERROR_EDID_I2C_STUCK,

    /// <summary>
    /// I2C device is not acknowledging the address.
    /// </summary>
    RGBERROR_EDID_I2C_NOACK,

    /// <summary>
    /// Input not enqualiseable.
    /// </summary>
    RGBERROR_INVALID_EQUALISATION,

    /// <summary>
    /// Something serious is wrong with the RGB device.
    /// </summary>
    RGBERROR_INTERNAL_DEVICE_ERROR,

    /// <summary>
    /// Invalid window handle given by user (on the RgbOpenW() function ).
    /// </summary>
    RGBERROR_INVALID_HWINDOW,

    /// <summary>
    /// Hardware is locked; unlockeding hardware is required.
    /// </summary>
    RGBERROR_NOACCESS,

    /// <summary>
    /// Hardware lock/unlock not initialised.
    /// </summary>
    RGBERROR_NOT_INITIALISED,

    /// <summary>
    /// Invalid capture handle.
    /// </summary>
    RGBERROR_INVALID_HANDLE,

    /// <summary>
    /// Device does not have Audio capabilities.
    /// </summary>
    RGBERROR_NO_AUDIO_AVAILABLE,

    /// <summary>
    /// An instance of the DShowCapture driver is already active.
    /// </summary>
    RGBERROR_ALREADY_ACTIVE,

    /// <summary>
    /// Device connected to GPU is different (HVPM GPU capability).
    /// </summary>
    RGBERROR_DIFFERENT_GPUDESCRIPTOR,

    /// <summary>
    /// Color space is of unknown type.
    /// </summary>
    RGBERROR_INVALID_COLOURDOMAIN,

    /// <summary>
    /// Section 6.
    /// </summary>
    RGBERROR_OFFLINE_LOAD_FAILURE = 0x10070,

    /// <summary>
    /// CPU was active, aborted to complete load.
    /// </summary>
    RGBERROR_OFFLINE_LOAD_ABORTED,

    /// <summary>
    /// Section 9.
    /// </summary>
    RGBERROR_INVALID_LIVESTREAM = 0x10072,

    /// <summary>
    /// Section 10.
    /// </summary>
    RGBERROR_INVALID_LINKRATE = 0x10073,

    RGBERROR_INVALID_STATE,

    RGBERROR_INPUT_UNAVAILABLE,

    /// <summary>
    /// Section 10.
    /// </summary>
    RGBERROR_KEY_VERIFY_FAIL = 0x10076,

    RGBERROR_KEY_ALREADY_PRESENT,

    /// <summary>
    /// Section 11.
    /// </summary>
    RGBERROR_OVERLAY_UNSUPPORTED = 0x10078,

    RGBERROR_OVERLAY_INVALID_TIMEOUT,

    /// <summary>
    /// Section 11.
    /// </summary>
    RGBERROR_GANGING_UNSUPPORTED = 0x1007A,

    RGBERROR_GANGINGTYPE_UNSUPPORTED,

    /// <summary>
    /// Section 12.
    /// </summary>
    RGBERROR_HDCP_NOT_SUPPORTED = 0x1007C,

    RGBERROR_INVALID_PIXEL_GAMUT,

    RGBERROR_INVALID_PIXEL_RANGE,

    RGBERROR_AUDIOCAPTURETYPE_NOT_ACTIVE,

    RGBERROR_AUDIOCAPTURETYPE_UNSUPPORTED,

    /// <summary>
    /// Section 23.
    /// </summary>
    RGBERROR_OVERLAY_INVALID_OFFSET = 0x10081,

    /// <summary>
    /// Section 25.
    /// </summary>
    RGBERROR_OUTPUT_UNSUPPORTED = 0x10082,

    /// <summary>
    /// This Capture has not been given an output then mapped
    /// </summary>
    RGBERROR_OUTPUT_NOTMAPPED,

    /// <summary>
    /// Mismatch of aspect ratios between capture and output
    /// </summary>
    RGBERROR_OUTPUT_CONVERT_ASPECT_UNSUPPORTED,

    /// <summary>
    /// An operation to RGBUpgrade is already in progress
    /// </summary>
    RGBERROR_UPGRADE_INPROGRESS,

    /// <summary>
    /// Unkown error.
    /// </summary>
    RGB_ERROR_UNKNOWN = RGB_ERROR_BASE,

    /// <summary>
    /// An argument or function is out of range.
    /// </summary>
    RGB_ERROR_OUTOFRANGE,

    /// <summary>
    /// The input (video source) is invalid.
    /// </summary>
    RGB_ERROR_INVALIDINPUT,

    /// <summary>
    /// The window is being used to another input already.
    /// </summary>
    RGB_ERROR_WINDOWINUSE,

    /// <summary>
    /// There is an OSD already attached to window.
    /// </summary>
    RGB_ERROR_OSDATTACHED,

    /// <summary>
    /// Unable to recognise the video format.
    /// </summary>
    RGB_ERROR_DETECTVIDEOMODE,

    /// <summary>
    /// Invalid buffer address,
    /// </summary>
    RGB_ERROR_INVALIDBUFFER,

    /// <summary>
    /// The Capture handle has not been aquired.
    /// </summary>
    RGB_ERROR_INVALIDHANDLE,

    /// <summary>
    /// Capture represented by the handle cannot support the request.
    /// </summary>
    RGB_ERROR_UNSUPPORTED,

    /// <summary>
    /// Capture represented by the handle doesn't have an attached OSD.
    /// </summary>
    RGB_ERROR_INVALIDOSD,

    /// <summary>
    /// No data to be saved (already).
    /// </summary>
    RGB_ERROR_INVALIDDATA,

    /// <summary>
    /// Mixer input specified does support audio
    /// </summary>
    RGB_ERROR_AUDIOINPUT,

    /// <summary>
    /// The RGB library has not been loaded.
    /// </summary>
    ErrorLibraryNotLoaded,
}
