/*
 * Names the media sample kinds and their subtypes. The raw video subtypes run from 1 to 15, and
 * the encoded H264 subtype sits at 1001, so its value is distinct from every raw subtype.
 */
namespace NativeAPIs.ManagedSqx.Snapshot.Enums
{
    public enum SolletroMediaSampleType
    {
        SolletroMediaSampleTypeUnknown = 0,
        SolletroMediaSampleTypeRawVideo = 1,
        SolletroMediaSampleTypeEncodedVideo = 2
    }

    /// <summary>
    /// Raw and encoded subtypes share this one enum, so a subtype is read together with a
    /// SolletroMediaSampleType to know which family it belongs to.
    /// </summary>
    public enum SolletroMediaSampleSubType
    {
        SolletroMediaSampleSubTypeUnknown = 0,
        /// <summary>
        /// This shares the value zero with the generic and encoded unknown names, so converting 0
        /// back to a name may give any of the three.
        /// </summary>
        SolletroRawVideoSampleSubTypeUnknown = 0,
        SolletroRawVideoSampleSubTypeRgb555 = 1,
        SolletroRawVideoSampleSubTypeRgb565 = 2,
        SolletroRawVideoSampleSubTypeRgb888 = 3,
        SolletroRawVideoSampleSubTypeYYYY = 4,
        SolletroRawVideoSampleSubTypeRGB24 = 5,
        SolletroRawVideoSampleSubTypeYUY2 = 6,
        SolletroRawVideoSampleSubTypeYVYU = 7,
        SolletroRawVideoSampleSubTypeUYVY = 8,
        SolletroRawVideoSampleSubTypeNV12 = 9,
        SolletroRawVideoSampleSubTypeYV12 = 10,
        SolletroRawVideoSampleSubTypeI420 = 11,
        SolletroRawVideoSampleSubTypeY42B = 12,
        SolletroRawVideoSampleSubTypeY444 = 13,
        SolletroRawVideoSampleSubTypeRGB10 = 14,
        SolletroRawVideoSampleSubTypeY410 = 15,
        SolletroEncVideoSampleSubTypeUnknown = 0,
        SolletroEncVideoSampleSubTypeH264 = 1001
    }
}
