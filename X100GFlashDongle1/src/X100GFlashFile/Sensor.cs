using System.Collections.Generic;

namespace X100GFlashFile
{
    /// <summary>
    /// One reading of a three-axis accelerometer, in the sensor's raw counts.
    /// </summary>
    public class SensorReading
    {
        /// <summary>
        /// Seconds from the start of the capture.
        /// </summary>
        public double TimeStamp { get; set; }

        public double[] Values { get; set; }
    }

    /// <summary>
    /// The readings of one sensor across a file, decoded from its SensorPacket deltas.
    /// </summary>
    public class Sensor
    {
        public Sensor(string name)
        {
            ColumnHeaders = new[] { name + " X", name + " Y", name + " Z" };
            SensorReadings = new List<SensorReading>();
        }

        public string[] ColumnHeaders { get; private set; }

        public List<SensorReading> SensorReadings { get; private set; }

        /// <summary>
        /// Appends the packet's readings. Each time stamp is the previous one (held in
        /// previousTimestamp, shared by all sensors) plus the reading's time change; each value is
        /// the one before in the packet plus the reading's change, starting from 0.
        /// </summary>
        public void AddSensorPacketToRecord(SensorPacket packet, ref double previousTimestamp)
        {
            var values = new double[ColumnHeaders.Length];
            foreach (var delta in packet.Deltas)
            {
                previousTimestamp += delta[0] / 1000000.0;
                var reading = new SensorReading { TimeStamp = previousTimestamp, Values = new double[values.Length] };
                for (var axis = 0; axis < values.Length; ++axis)
                {
                    values[axis] += delta[axis + 1];
                    reading.Values[axis] = values[axis];
                }
                SensorReadings.Add(reading);
            }
        }

        /// <summary>
        /// The values of reading index, one per column header.
        /// </summary>
        public double[] GetDataAtIndex(int index)
        {
            return SensorReadings[index].Values;
        }
    }
}
