/*
 * Lists the validation conditions that the diagnostics SDK can report, each as its own enum value,
 * so callers can match a single member instead of reading text. The [Serializable], [DataContract]
 * and [EnumMember] attributes let the type be serialized. A data contract writes each value by its
 * member name, while formats built on [Serializable] keep the underlying integer. Members are
 * grouped by the hardware or subsystem that their names refer to.
 */
using System;
using System.Runtime.Serialization;

namespace Diagnostics.Sdk.Validation
{
    /// <summary>
    /// This enum is intended to be used in a discrete API.  That is, the users of the API might
    /// want to subscribe or simply listen for specific occurances of particular validation conditions.  
    /// 
    /// </summary>
    [Serializable]
    [DataContract]
    public enum ValidationRule
    {
        /// <summary>
        /// Because its value is 0, this is what default(ValidationRule) and any unassigned field of
        /// this type hold, so an unset rule reads as AlwaysSuccessful.
        /// </summary>
        [EnumMember] AlwaysSuccessful = 0,

        [EnumMember] SystemDriverNotFound = 1,
        [EnumMember] VideoWallAreaNotFound = 2,

        /// <summary>
        /// From here on no value is given, so each member is one more than the member above it:
        /// this one is 3, SnapshotComparisonFailed is 4 and ChassisSBCTemperatureExceedsUserMax is
        /// 7. Inserting, removing or reordering a member anywhere below VideoWallAreaNotFound
        /// renumbers every later member, which changes any integer that is already stored or
        /// compared.
        /// </summary>
        [EnumMember] SnapshotComparisonHardwareChangesDetected,
        [EnumMember] SnapshotComparisonFailed,
        [EnumMember] SnapshotComparisonNoHardwareChangesDetected,
        [EnumMember] SnapshotComparisonNothingToCompareTo,

        /// <summary>
        /// Limit rules come in pairs whose names differ only by User or Fixed. The enum gives
        /// neither member of a pair a severity, and the numeric order means nothing beyond
        /// position.
        /// </summary>
        [EnumMember] ChassisSBCTemperatureExceedsUserMax,
        [EnumMember] ChassisSBCTemperatureExceedsFixedMax,

        [EnumMember] ChassisFanSpeedExceedsUserMax,
        [EnumMember] ChassisFanSpeedExceedsFixedMax,
        [EnumMember] ChassisFanSpeedExceedsUserMin,
        [EnumMember] ChassisFanSpeedExceedsFixedMin,

        [EnumMember] ChassisVoltageExceedsUserMax,
        [EnumMember] ChassisVoltageExceedsFixedMax,
        [EnumMember] ChassisVoltageExceedsUserMin,
        [EnumMember] ChassisVoltageExceedsFixedMin,

        [EnumMember] ChassisPsuTemperatureExceedsUserMax,
        [EnumMember] ChassisPsuTemperatureExceedsFixedMax,

        [EnumMember] ChassisPsuVoltageExceedsUserMax,
        [EnumMember] ChassisPsuVoltageExceedsFixedMax,
        [EnumMember] ChassisPsuVoltageExceedsUserMin,
        [EnumMember] ChassisPsuVoltageExceedsFixedMin,

        [EnumMember] OutputOverviewSetupNotFound,
        [EnumMember] OutputGenlockDeviatedTooFar,
        [EnumMember] OutputDeviceDriverProblem,
        [EnumMember] OutputDeviceTemperatureExceedsUserMax,
        [EnumMember] OutputDeviceTemperatureExceedsFixedMax,

        [EnumMember] DisplayManagementFanWarning,
        [EnumMember] DisplayManagementFanDanger,
        [EnumMember] DisplayManagementTempSensorWarning,
        [EnumMember] DisplayManagementTempSensorDanger,

        [EnumMember] OutputNoConnection,
        [EnumMember] OutputNoEdids,
        [EnumMember] OutputSignalUnsupported,
        [EnumMember] OutputTwinStatusCouldNotBeRead,
        [EnumMember] OutputTwinStatusNotOkay,
        [EnumMember] OutputCannotDisplayAnHDCPInput,
        [EnumMember] OutputHDCPStateMachineBadState,
        [EnumMember] OutputNotUsingAnyLanes,
        [EnumMember] OutputLaneReportingProblem,
        [EnumMember] OutputConnectionHasNoDevices,

        [EnumMember] OutputLinkTrainingTookLongTime,
        [EnumMember] OutputConnectionNoTrainingAttempt,
        [EnumMember] OutputLinkTrainingInProgress,
        [EnumMember] OutputIssueReadingFromDisplay,
        [EnumMember] OutputIssueWritingToDisplay,
        [EnumMember] OutputUnknownLinkRate,
        [EnumMember] OutputUnknownDriveSwing,
        [EnumMember] OutputUnknownPreEmphasisLevel,

        [EnumMember] InputDeviceDriverProblem,
        [EnumMember] InputDeviceTemperatureExceedsUserMax,
        [EnumMember] InputDeviceTemperatureExceedsFixedMax,
        [EnumMember] InputDeviceNotEnoughInputs,
        [EnumMember] InputDeviceTooManyInputs,

        [EnumMember] InputCaptureSignalOutOfRange,
        [EnumMember] InputCaptureNoSignal,
        [EnumMember] InputHasSignalButNoHistory,
        [EnumMember] InputNoSignalButPreviouslyDid,

        [EnumMember] InputCouldNotDetermineIfHDCPSupported,
        [EnumMember] InputCouldNotDetermineIfHDCPEnabled,

        [EnumMember] InputFirmwareNotRunning,
        [EnumMember] InputCouldNotDetermineIfFirmwareRunning,
        [EnumMember] InputFirmwareNotLoaded,
        [EnumMember] InputCouldNotFindAnyChannels,
        [EnumMember] InputCouldNotReadEdid,
        [EnumMember] InputCurrentSignalIsUnsupportedMode,

        [EnumMember] InputChannelCouldNotDetermineIfTimedOut,
        [EnumMember] InputChannelTimedOut,
        [EnumMember] InputChannelCouldNotDetermineIfRunning,

        [EnumMember] InputChannelHdcpCaptureNotSecure,

        [EnumMember] SQXDeviceDriverProblem,
        [EnumMember] SQXDeviceHasNoEthernetConnections,
        [EnumMember] SQXDeviceCouldNotFindConfiguration,
        [EnumMember] SQXOverSubscribed,

        [EnumMember] SQXCoreTemperatureExceedsUserMax,
        [EnumMember] SQXCoreTemperatureExceedsFixedMax,

        [EnumMember] ProcessorHardwareTemperatureExceedsUserMax,
        /// <summary>
        /// This is the last member, with value 78. Appending new members after it keeps every
        /// existing value as it is.
        /// </summary>
        [EnumMember] ProcessorHardwareTemperatureExceedsFixedMax,
    }
}
