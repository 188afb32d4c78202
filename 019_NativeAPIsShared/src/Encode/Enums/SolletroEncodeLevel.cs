/*
 * Names encoder levels as integers, from unknown at zero up through each H264 level in ascending
 * order.
 */
namespace NativeAPIs.Shared.Encode.Enums
{
    public enum SolletroEncodeLevel
    {
        SolletroEncodeLevelUnknown = 0,
        /// <summary>
        /// Shares value 0 with SolletroEncodeLevelUnknown, so both names parse to the same value
        /// and ToString on 0 may give either name.
        /// </summary>
        SolletroEncodeH264LevelUnknown = 0,
        SolletroEncodeH264Level1 = 1,
        /// <summary>
        /// Level 1B sits between 1 and 1.1, so each later level is one higher than the one before
        /// it.
        /// </summary>
        SolletroEncodeH264Level1B = 2,
        SolletroEncodeH264Level1_1 = 3,
        SolletroEncodeH264Level1_2 = 4,
        SolletroEncodeH264Level1_3 = 5,
        SolletroEncodeH264Level2 = 6,
        SolletroEncodeH264Level2_1 = 7,
        SolletroEncodeH264Level2_2 = 8,
        SolletroEncodeH264Level3 = 9,
        SolletroEncodeH264Level3_1 = 10,
        SolletroEncodeH264Level3_2 = 11,
        SolletroEncodeH264Level4 = 12,
        SolletroEncodeH264Level4_1 = 13,
        SolletroEncodeH264Level4_2 = 14,
        SolletroEncodeH264Level5 = 15,
        SolletroEncodeH264Level5_1 = 16
    }
}
