using System;
using System.Collections.Generic;
using System.Linq;

namespace X100GFlashFile
{
    /// <summary>
    /// Reads capture files: a 256-byte header followed by variable-length sensor packets. It checks
    /// size and checksum, and flattens the packets into per-sensor records for a CSV file or a
    /// numeric table.
    /// </summary>
    public static class X100GFile
    {
        /// <summary>
        /// Written where a sensor has no reading at a row index. It also fills the spacer column
        /// after each sensor block, and is the starting value of the shared previous timestamp.
        /// </summary>
        const double NullValue = 0.0;
        
        /// <summary>
        /// 0x100 is 256, the same as X100GFileHeader.HeaderLength. Packet parsing starts at this
        /// offset, so a file of exactly this size holds a header and no packets.
        /// </summary>
        const int MinimumFileSize = 0x100;
        /// <summary>
        /// 0x2000000 is 32 MiB. The stored length is checked against this before the whole file is
        /// read into memory.
        /// </summary>
        const int MaximumFileSize = 0x2000000;
        const int CrcCalculationStartOffset = 8;

        
        /// <summary>
        /// True only when the file exists, the stored length is within 256..32 MiB, the stored
        /// length equals the real size, and the stored CRC matches the computed one. Any mismatch
        /// returns false.
        /// </summary>
        public static Boolean IsFileValid(string filePathAndName)
        {
            if (!System.IO.File.Exists(filePathAndName))
                return false;

            // Header information at the top of the file. 
            X100GFileHeader fileHeader = new X100GFileHeader();
            // A missing file or one shorter than 256 bytes leaves FileLength at -1, which fails
            // the range check below.
            fileHeader.DecodeHeaderInformation(filePathAndName);
            if (fileHeader.FileLength < MinimumFileSize || fileHeader.FileLength > MaximumFileSize)            
                return false;
            using (System.IO.FileStream fs = System.IO.File.OpenRead(filePathAndName))
            {
                // The length must match exactly, so truncated files and files with extra bytes are
                // both rejected.
                if (fs.Length != fileHeader.FileLength)
                    return false;
            }

            // Calculate the CRC over the data that follows the CRC.
            uint crc32;
            // The CRC covers byte 8 to the end. That skips the length and CRC fields but includes
            // the rest of the header. Example: a 1000-byte file gives a 992-byte buffer.
            var dataBytes = new byte[fileHeader.FileLength - CrcCalculationStartOffset];
            var inputBytes = System.IO.File.ReadAllBytes(filePathAndName);
            Array.Copy(inputBytes, CrcCalculationStartOffset, dataBytes, 0, fileHeader.FileLength - CrcCalculationStartOffset);
            crc32 = CRC32.CalculateCRC32(dataBytes);

            if (crc32 != fileHeader.CRC32)
                return false;

            return true;
        }

       
        /// <summary>
        /// Parses every packet, then writes a CSV with metadata lines and one row per reading
        /// index. Each sensor gets its own column block.
        /// </summary>
        public static void ConvertToCsv(string inputFile, string outputFile)
        {
            var fileBytes = System.IO.File.ReadAllBytes(inputFile);

            // Header information at the top of the file. 
            X100GFileHeader fileHeader = new X100GFileHeader();
            fileHeader.DecodeHeaderInformation(inputFile);

            // List of sensor readings, in the order they first appear in the file. 
            var sensorData = new List<Sensor>();

            // Order of sensors first appearance in the file.
            var sensorIdsInOrderOfFirstAppearance = new Dictionary<SensorTag, int>();

            // Packets begin right after the 256-byte header.
            var currentOffsetInFile = MinimumFileSize;
            // A single variable is passed by ref to every sensor, so each packet sees the
            // timestamp left by the previous packet of whichever sensor.
            var previousTimestamp = NullValue;

            while (currentOffsetInFile < fileBytes.Length)
            {
                // Parse Sensor Packet
                var packet = new SensorPacket();
                packet.Parse(fileBytes, currentOffsetInFile);
                // A zero or negative length would stop the offset from advancing. Parsing ends
                // there, and any bytes after that packet are ignored.
                if (packet.Header.Length <= 0)
                    break;

                // Keep track of the order that sensors first appear in the file. 
                if (!sensorIdsInOrderOfFirstAppearance.ContainsKey(packet.Header.Tag))
                {
                    // One Sensor per distinct tag. Its position in sensorData is recorded so that
                    // later packets with the same tag append to it.
                    var newSensor = SensorLookup.GetSensorType(packet.Header.Tag);
                    sensorData.Add(newSensor);
                    sensorIdsInOrderOfFirstAppearance.Add(packet.Header.Tag, sensorData.Count - 1);
                }

                // Apply packet data to the associated Sensor data record.
                var index = sensorIdsInOrderOfFirstAppearance[packet.Header.Tag];
                sensorData[index].AddSensorPacketToRecord(packet, ref previousTimestamp);

                // Step to next packet.
                currentOffsetInFile += packet.Header.Length;
            }

            // Check for dual Accelerometers. The 2nd one captured over SEM, will be the accelerometer that was originally found in SENs.  
            // The 1st one, captured over LoRa, will contain the first readings of this capture.  
            // If this is the case, switch out the order of the sensors so that the 
            // H3LIS331DL_DeltaEncoding is in 3rd position in the collections.
            if (sensorData.Count == 3 && sensorIdsInOrderOfFirstAppearance.ContainsKey(SensorTag.LIS2DH12_DeltaEncoding) &&
                sensorIdsInOrderOfFirstAppearance.ContainsKey(SensorTag.LIS2DH12_DeltaEncoding_2nd) &&
                sensorIdsInOrderOfFirstAppearance.ContainsKey(SensorTag.H3LIS331DL_DeltaEncoding))
            {
                // The indexes follow first-appearance order. The rebuilt list fixes the order as
                // LIS2DH12, LIS2DH12 2nd, H3LIS331DL whatever order they appeared in. This runs
                // only when exactly these three sensors are present.
                var accel1 = sensorIdsInOrderOfFirstAppearance[SensorTag.LIS2DH12_DeltaEncoding];
                var accel2 = sensorIdsInOrderOfFirstAppearance[SensorTag.LIS2DH12_DeltaEncoding_2nd];
                var accel3 = sensorIdsInOrderOfFirstAppearance[SensorTag.H3LIS331DL_DeltaEncoding];
                var sensorListCopy = new List<Sensor>(); 
                sensorListCopy.Add(sensorData[accel1]);  // First logged in, LoRa
                sensorListCopy.Add(sensorData[accel2]);  // Second Logged in, SEM
                sensorListCopy.Add(sensorData[accel3]); // Third Logged in, SEN
                sensorData = sensorListCopy;
            }
            
            // Write the output file.          
            WriteFile(fileHeader, sensorData, outputFile);
        }

      
        /// <summary>
        /// Parses the same way as ConvertToCsv but returns rows of numbers. Each sensor adds its
        /// timestamp, its values, then a NullValue spacer. Example: two sensors with 3 columns each
        /// give 2 × (1 + 3 + 1) = 10 values per row.
        /// </summary>
        public static List<List<double>> ConvertTo2DList(string inputFile)
        {
            var fileBytes = System.IO.File.ReadAllBytes(inputFile);

            // Header information at the top of the file. 
            X100GFileHeader fileHeader = new X100GFileHeader();
            fileHeader.DecodeHeaderInformation(inputFile);

            // List of sensor readings, in the order they first appear in the file. 
            var sensorData = new List<Sensor>();

            // Order of sensors first appearance in the file.
            var sensorIdsInOrderOfFirstAppearance = new Dictionary<SensorTag, int>();

            var currentOffsetInFile = MinimumFileSize;
            var previousTimestamp = NullValue;

            while (currentOffsetInFile < fileBytes.Length)
            {
                // Parse Sensor Packet
                var packet = new SensorPacket();
                packet.Parse(fileBytes, currentOffsetInFile);
                if (packet.Header.Length <= 0)
                    break;

                // Keep track of the order that sensors first appear in the file. 
                if (!sensorIdsInOrderOfFirstAppearance.ContainsKey(packet.Header.Tag))
                {
                    var newSensor = SensorLookup.GetSensorType(packet.Header.Tag);
                    sensorData.Add(newSensor);
                    sensorIdsInOrderOfFirstAppearance.Add(packet.Header.Tag, sensorData.Count - 1);
                }

                // Apply packet data to the associated Sensor data record.
                var index = sensorIdsInOrderOfFirstAppearance[packet.Header.Tag];
                sensorData[index].AddSensorPacketToRecord(packet, ref previousTimestamp);

                // Step to next packet.
                currentOffsetInFile += packet.Header.Length;
            }

            // Check for dual Accelerometers. The 2nd one captured over SEM, will be the accelerometer that was originally found in SENs.  
            // The 1st one, captured over LoRa, will contain the first readings of this capture.  
            // If this is the case, switch out the order of the sensors so that the 
            // H3LIS331DL_DeltaEncoding is in 3rd position in the collections.
            if (sensorData.Count == 3 && sensorIdsInOrderOfFirstAppearance.ContainsKey(SensorTag.LIS2DH12_DeltaEncoding) &&
                sensorIdsInOrderOfFirstAppearance.ContainsKey(SensorTag.LIS2DH12_DeltaEncoding_2nd) &&
                sensorIdsInOrderOfFirstAppearance.ContainsKey(SensorTag.H3LIS331DL_DeltaEncoding))
            {
                var accel1 = sensorIdsInOrderOfFirstAppearance[SensorTag.LIS2DH12_DeltaEncoding];
                var accel2 = sensorIdsInOrderOfFirstAppearance[SensorTag.LIS2DH12_DeltaEncoding_2nd];
                var accel3 = sensorIdsInOrderOfFirstAppearance[SensorTag.H3LIS331DL_DeltaEncoding];
                var sensorListCopy = new List<Sensor>(); 
                sensorListCopy.Add(sensorData[accel1]);  // First logged in, LoRa
                sensorListCopy.Add(sensorData[accel2]);  // Second Logged in, SEM
                sensorListCopy.Add(sensorData[accel3]); // Third Logged in, SEN
                sensorData = sensorListCopy;
            }
            
            // Convert sensor readings into a 2d list.
            var recordCount = int.MinValue;
            // Rows run to the longest sensor's reading count. With no sensors, recordCount stays
            // int.MinValue and the result is an empty list.
            foreach (var sensor in sensorData)
                recordCount = Math.Max(recordCount, sensor.SensorReadings.Count);

            var returnData = new List<List<double>>();
            for (var i = 0; i < recordCount; ++i)
            {
                var returnRecord = new List<double>();
                foreach (var sensor in sensorData)
                {
                    if (i < sensor.SensorReadings.Count)
                    {
                        returnRecord.Add(sensor.SensorReadings[i].TimeStamp);
                        foreach (var data in sensor.GetDataAtIndex(i))
                            returnRecord.Add(data);
                        returnRecord.Add(NullValue);
                    }
                    else
                    {
                        // This padding matches the filled branch's width only if GetDataAtIndex
                        // yields one value per column header.
                        returnRecord.Add(NullValue);
                        for (int columnCount = sensor.ColumnHeaders.Length, column = 0; column < columnCount; ++column)
                            returnRecord.Add(NullValue);
                        returnRecord.Add(NullValue);
                    }
                }
                returnData.Add(returnRecord);
            }
            return returnData;
        }

       
        /// <summary>
        /// Replaces any existing outputFile. Writes six "label,value" lines, a blank line, a header
        /// row, then data rows. An extra comma after each sensor block leaves an empty column
        /// between sensors.
        /// </summary>
        private static void WriteFile(X100GFileHeader fileHeader, List<Sensor> sensorData, string outputFile)
        {
            if (System.IO.File.Exists(outputFile))
                System.IO.File.Delete(outputFile);

            var writer = new System.IO.StreamWriter(outputFile);

            writer.Write("Capture Date,");
            // The trailing comma in the format string adds an empty cell after the date. The month
            // name comes from the current culture.
            writer.Write(fileHeader.CaptureStart.ToString("MMMM d yyyy,"));
            writer.WriteLine();

            writer.Write("Capture Time,");
            // A 12-hour clock with an AM/PM designator. CaptureStart is UTC, so this is UTC time,
            // not local time.
            writer.Write(fileHeader.CaptureStart.ToString("hh:mm:ss tt"));
            writer.WriteLine();

            writer.Write("Capture Duration (seconds),");
            // Example: a stored duration of 1500 ms prints "1.50". Numbers are written with the
            // invariant culture, so a decimal comma never splits a CSV cell.
            writer.Write(fileHeader.CaptureDuration.TotalSeconds.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteLine();

            writer.Write("Football Serial,");
            writer.Write(fileHeader.FootballSerialNumber);
            writer.WriteLine();

            writer.Write("Hardware Version,");
            writer.Write(fileHeader.HardwareVersionCode);
            writer.WriteLine();

            writer.Write("Capture Firmware Version,");
            writer.Write(fileHeader.FirmwareVersionCode);
            writer.WriteLine();

            writer.WriteLine();
            
            // Header Row - Time (s), [SensorSpecific], ETC.
            foreach (var sensor in sensorData)
            {
                writer.Write("Time (s)");
                writer.Write(",");
                foreach (var header in sensor.ColumnHeaders)
                {
                    writer.Write(header);
                    writer.Write(",");
                }
                writer.Write(",");
            }
            writer.WriteLine(string.Empty);

            // Interleave the sensor data based on the time stamp.
            var recordCount = int.MinValue;
            foreach (var sensor in sensorData)
                recordCount = Math.Max(recordCount, sensor.SensorReadings.Count);

            for (var i = 0; i < recordCount; ++i)
            {
                foreach (var sensor in sensorData)
                {
                    if (i < sensor.SensorReadings.Count)
                    {
                        writer.Write(sensor.SensorReadings[i].TimeStamp.ToString(System.Globalization.CultureInfo.InvariantCulture));
                        writer.Write(",");
                        foreach (var data in sensor.GetDataAtIndex(i))
                        {
                            writer.Write(data.ToString(System.Globalization.CultureInfo.InvariantCulture));
                            writer.Write(",");
                        }
                        writer.Write(",");
                    }
                    else
                    {
                        // Empty cells for the timestamp, each column header and the spacer keep
                        // later sensors' columns aligned.
                        writer.Write(",");
                        for (int columnCount = sensor.ColumnHeaders.Length, column = 0; column < columnCount; ++column)
                            writer.Write(",");
                        writer.Write(",");
                    }
                }
                writer.WriteLine(string.Empty);
            }
            writer.Close();
        }

      
        /// <summary>
        /// Decodes the first 32 bytes of the 256-byte header. BitConverter reads each field in the
        /// machine's byte order.
        /// </summary>
        public class X100GFileHeader
        {
          public const int HeaderLength = 256;
            private const int DataLengthFieldOffset = 0;
            private const int DataLengthFieldLength = 4;
            private const int CrcFieldOffset = 4;
            private const int CrcFieldLength = 4;
            private const int CaptureDurationFieldOffset = 8;
            private const int CaptureDurationFieldLength = 4;
            private const int HardwareVersionFieldOffset = 12;
            private const int HardwareVersionFieldLength = 4;
            private const int SerialNumberFieldOffset = 16;
            private const int SerialNumberFieldLength = 8;
            private const int FirmwareVersionFieldOffset = 24;
            private const int FirmwareVersionFieldLength = 4;
            private const int CaptureStartDateTimeFieldOffset = 28;
            private const int CaptureStartDateTimeFieldLength = 4;

            
            public int FileLength { get; private set; }
            
            public UInt32 CRC32 { get; private set; }
            
            public DateTime CaptureStart { get; private set; }

           
            public TimeSpan CaptureDuration { get; private set; }
            
            public string HardwareVersionCode { get; private set; }
            
            public string FootballSerialNumber { get; private set; }
            
            public string FirmwareVersionCode { get; private set; }
      
            /// <summary>
            /// On a missing file, or one shorter than 256 bytes, every property holds its cleared
            /// value instead of parsed data.
            /// </summary>
            public void DecodeHeaderInformation(string filePathAndName)
            {
                if (!System.IO.File.Exists(filePathAndName))
                {
                    ClearAllProprerties();
                    return;
                }

                var rawHeaderBytes = new byte[HeaderLength];
                System.IO.FileStream fs = System.IO.File.OpenRead(filePathAndName);
                var bytesRead = fs.Read(rawHeaderBytes, 0, HeaderLength);
                fs.Close();

                if (bytesRead != HeaderLength)
                {
                    ClearAllProprerties();
                    return;
                }

                ParseHeader(rawHeaderBytes);
            }

          
            private void ParseHeader(byte[] rawHeaderBytes)
            {
                FileLength = BitConverter.ToInt32(rawHeaderBytes, DataLengthFieldOffset);
                CRC32 = BitConverter.ToUInt32(rawHeaderBytes, CrcFieldOffset);
                
                var captureDurationMilliseconds = BitConverter.ToUInt32(rawHeaderBytes, CaptureDurationFieldOffset);
                // Example: 65432 ms becomes 65 s and 432 ms.
                CaptureDuration = new TimeSpan(0, 0, 0, (int)captureDurationMilliseconds / 1000, (int)captureDurationMilliseconds % 1000);

                var hardwareVersionCode = BitConverter.ToUInt32(rawHeaderBytes, HardwareVersionFieldOffset);
                // Eight uppercase hex digits, zero-padded.
                HardwareVersionCode = hardwareVersionCode.ToString("X8");
                
                var footballSerialNumber = BitConverter.ToUInt64(rawHeaderBytes, SerialNumberFieldOffset);
                FootballSerialNumber = footballSerialNumber.ToString("X16");

                var firmwareVersionCode = BitConverter.ToUInt32(rawHeaderBytes, FirmwareVersionFieldOffset);
                FirmwareVersionCode = firmwareVersionCode.ToString("X8");

                var captureDateCode = BitConverter.ToUInt32(rawHeaderBytes, CaptureStartDateTimeFieldOffset);
                // The date code counts whole seconds from this UTC epoch. A uint spans about 136
                // years.
                CaptureStart = new DateTime(2001, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                CaptureStart = CaptureStart.AddSeconds(captureDateCode);
            }
            
            private void ClearAllProprerties()
            {
                // -1 lies outside the valid size range, so IsFileValid rejects the file.
                FileLength = -1;
                CRC32 = 0xFFFFFFFF;
                CaptureStart = new DateTime();
                CaptureDuration = new TimeSpan();
                HardwareVersionCode = "n/a";
                FootballSerialNumber = "n/a";
                FirmwareVersionCode = "n/a";
            }

            public X100GFileHeader(){}
        }
    }
}
