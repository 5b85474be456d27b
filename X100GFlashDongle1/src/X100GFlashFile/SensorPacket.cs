using System;

namespace X100GFlashFile
{
    /// <summary>
    /// One packet of a capture file. The layout below is taken from the callers and the sensors'
    /// names, not from the device, whose packet format the code does not hold. Layout, in the
    /// machine's byte order like the file header (little-endian), from the offset given to Parse:
    /// <code>
    ///  0  byte    tag (SensorTag)
    ///  1  uint16  length of the whole packet in bytes, these 3 header bytes included
    ///  3  readings, 8 bytes each, (length - 3) / 8 of them:
    ///       0  uint16  microseconds since the previous time stamp (of whichever sensor)
    ///       2  int16   X change from the reading before in this packet (the first from 0)
    ///       4  int16   Y change
    ///       6  int16   Z change
    /// </code>
    /// Example: 0D 13 00, then E8 03 64 00 9C FF 00 04, then E8 03 01 00 FF FF 00 00 is a
    /// 19-byte LIS2DH12 packet: 1 ms after the previous time stamp X=100 Y=-100 Z=1024, and
    /// 1 ms later X=101 Y=-101 Z=1024.
    /// </summary>
    public class SensorPacket
    {
        public const int HeaderLength = 3;
        public const int ReadingLength = 8;

        public class SensorPacketHeader
        {
            public SensorTag Tag { get; set; }

            /// <summary>
            /// Bytes from the start of this packet to the next one. 0 when no whole packet starts
            /// at the offset: fewer than 3 bytes left, or a length shorter than the header or
            /// running past the end of the data.
            /// </summary>
            public int Length { get; set; }
        }

        public SensorPacketHeader Header { get; private set; }

        /// <summary>
        /// The readings as stored: Deltas[i] holds the time change in microseconds and the X, Y
        /// and Z changes of reading i.
        /// </summary>
        public int[][] Deltas { get; private set; }

        public void Parse(byte[] data, int offset)
        {
            Header = new SensorPacketHeader();
            Deltas = new int[0][];
            if (data.Length - offset < HeaderLength)
                return;

            var length = BitConverter.ToUInt16(data, offset + 1);
            if (length < HeaderLength || length > data.Length - offset)
                return;

            Header.Tag = (SensorTag)data[offset];
            Header.Length = length;

            Deltas = new int[(length - HeaderLength) / ReadingLength][];
            for (var i = 0; i < Deltas.Length; ++i)
            {
                var readingOffset = offset + HeaderLength + i * ReadingLength;
                Deltas[i] = new int[]
                {
                    BitConverter.ToUInt16(data, readingOffset),
                    BitConverter.ToInt16(data, readingOffset + 2),
                    BitConverter.ToInt16(data, readingOffset + 4),
                    BitConverter.ToInt16(data, readingOffset + 6)
                };
            }
        }
    }
}
