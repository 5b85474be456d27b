/*
 * Fixed integer tags for sensor and encoding pairings.
 */
namespace X100GFlashFile
{
    public enum SensorTag
    {
        /// <summary>
        /// Zero, so an unset SensorTag reads as NA.
        /// </summary>
        NA = 0,
        LIS2DH12_DeltaEncoding = 13,
        LIS2DH12_DeltaEncoding_2nd = 14,
        H3LIS331DL_DeltaEncoding = 15
    }
}
