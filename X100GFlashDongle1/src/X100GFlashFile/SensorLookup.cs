using System;

namespace X100GFlashFile
{
    /// <summary>
    /// Maps a packet tag to the sensor whose readings it carries.
    /// </summary>
    public static class SensorLookup
    {
        /// <summary>
        /// A new, empty Sensor on every call, so each conversion collects its own readings. A tag
        /// that names no known sensor throws NotSupportedException.
        /// </summary>
        public static Sensor GetSensorType(SensorTag tag)
        {
            switch (tag)
            {
                case SensorTag.LIS2DH12_DeltaEncoding:
                    return new Sensor("LIS2DH12");
                case SensorTag.LIS2DH12_DeltaEncoding_2nd:
                    return new Sensor("LIS2DH12 2nd");
                case SensorTag.H3LIS331DL_DeltaEncoding:
                    return new Sensor("H3LIS331DL");
                default:
                    throw new NotSupportedException("Unknown sensor tag " + (int)tag + ".");
            }
        }
    }
}
