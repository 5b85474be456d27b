using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Windows.Forms;


namespace X100GFlashDongle_1
{
    /// <summary>
    /// Same wrapper as COMPort, but with its own static SerialPort, so it can hold a third port
    /// open alongside the others.
    /// </summary>
    public static class COMPort3
    {
        private static SerialPort sPort;
        public static string previousComPort = "";
        public static string activeComPort = "";

        // Parameter settings for the comm port
        private const int SerialPortReadTimeout = 2000;     // Can set into infinite 
        private const int SerialPortWriteTimeout = 50;
        /// <summary>
        /// 1,000,000 baud; the probe in FindAllFTDICablePorts opens ports at this same rate.
        /// </summary>
        private const int SerialPortDataRate = 1000000;
        private const int SerialPortDataBits = 8;
        private const Parity SerialPortParityType = Parity.None;
        private const StopBits SerialPortStopBits = StopBits.One;
        private const Handshake SerialPortHandshakeType = Handshake.RequestToSend;
        private const bool SerialPortDTRenable = true;
        private const bool SerialPortRTSenable = true;
        private static SerialPinChangedEventHandler SerialPinChangedEventHandler1;

        #region Functions - Used to parse and open open an RS232 port and allow for listening
        //------------------------------------------------------------
        //  FindAllSerialPorts()
        //  1) Called by SetupSerialPort() in main program
        //  2) Looks for all RS232 ports on this PC regardless if
        //     device is plugged in
        //------------------------------------------------------------
        public static List<string> FindAllSerialPorts()
        {
            // Stays -1 when previousComPort is not among the names returned.
            int indexToMove = -1;
            int curIndex = 0;

            string[] listOfPorts = SerialPort.GetPortNames();
            if (listOfPorts.Length >= 1)
            {
                foreach (string thisPort in listOfPorts)
                {
                    if (previousComPort == thisPort)
                    {
                        indexToMove = curIndex;
                        break;
                    }

                    curIndex++;
                }
            }

            // Moves previousComPort to the front and keeps the rest in order. Example: COM1, COM3,
            // COM5 with previous COM5 gives index 2; the first two shift right, giving COM5, COM1,
            // COM3. At index 0 it is already first.
            if (indexToMove > 0)
            {
                var tmpVal = listOfPorts.GetValue(indexToMove);

                // Array.Copy handles the overlapping range within the same array as if it copied
                // through a temporary.
                Array.Copy(listOfPorts, 0, listOfPorts, 1, indexToMove);
                listOfPorts.SetValue(tmpVal, 0);
            }


            return listOfPorts.ToList();

        }
        //------------------------------------------------------------
        //  FindAllUSBSerialPorts()
        //  1) Called by SetupSerialPort() in main program
        //  2) Looks for all RS232 ports on this PC with specific
        //     information.  USB connected devices on most systems is 
        //     bridged to an FTDI cable. 
        //------------------------------------------------------------
        public static List<string> FindAllUSBSerialPorts()
        {
            List<string> availablePorts = new List<string>();
            // WQL LIKE with [0-9] matches any device name containing "(COM" followed by a digit.
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PNPEntity WHERE Name LIKE '%(COM[0-9]%'");
            ManagementObjectCollection collection = searcher.Get();
            foreach (ManagementObject port in collection)
            {
                // A missing property joins in as an empty string.
                availablePorts.Add("Name: " + port["Name"] + "; DeviceID: " + port["DeviceID"] + "; PNPDeviceID: " + port["PNPDeviceID"] + "; Description: " + port["Description"]);
            }

            return availablePorts;

        }
        //------------------------------------------------------------
        //  FindAllFTDICablePorts()
        //  1) Called by SetupSerialPort() in main program
        //  2) Looks for only FTDI ports that can be opened (non-used)
        //     then closes it
        //------------------------------------------------------------
        public static List<string> FindAllFTDICablePorts()
        {
            List<string> ftdiPorts = new List<string>();

            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PNPEntity WHERE Name LIKE '%(COM[0-9]%'");
            ManagementObjectCollection collection = searcher.Get();
            foreach (ManagementObject port in collection)
            {

                string name = port["Name"].ToString();
                string deviceID = port["DeviceID"].ToString();

                // Example: "USB Serial Port (COM4)" yields "COM4", the text between the last "("
                // and the last ")". The checks below require both brackets, in that order, with
                // "(" not at the very start.
                int openBracketIndex = name.LastIndexOf("(");
                int closeBracketIndex = name.LastIndexOf(")");

                // Check whether it's an FTDI device
                if (deviceID.StartsWith("FTDIBUS") && deviceID.Contains("VID_0403") && deviceID.Contains("PID_6001") && openBracketIndex > 0 && closeBracketIndex > 0 && openBracketIndex < closeBracketIndex)
                {

                    string comPortNum = name.Substring(openBracketIndex + 1, closeBracketIndex - openBracketIndex - 1);

                    try
                    {
                        // Opening and closing at once tests whether the port is free. A port held
                        // by another program throws and is left out of the list. The probe is a
                        // port of its own, so a port that OpenSerialPort opened stays in sPort.
                        SerialPort probePort = new SerialPort(comPortNum, COMPort3.SerialPortDataRate, Parity.None, COMPort3.SerialPortDataBits, StopBits.One);
                        probePort.Open();
                        probePort.Close();

                        ftdiPorts.Add(comPortNum);

                    }
                    catch
                    {
                        Console.WriteLine("Note: FTDI device " + comPortNum + " could not be opened, so it will be ignored.");
                    }
                }
            }

            return ftdiPorts;
        }
        //------------------------------------------------------------
        //  OpenSerialPort()
        //  1) Called by SetupSerialPort() in main program
        //  2) Sets global RS232 parameters and opens the port
        //------------------------------------------------------------
        public static void OpenSerialPort(string whichPort)
        {
            sPort = new SerialPort(whichPort, SerialPortDataRate, SerialPortParityType, SerialPortDataBits, SerialPortStopBits);

            sPort.Handshake = SerialPortHandshakeType;
            sPort.ReadTimeout = SerialPortReadTimeout;
            sPort.WriteTimeout = SerialPortWriteTimeout;
            sPort.DtrEnable = SerialPortDTRenable;
            sPort.RtsEnable = SerialPortRTSenable;
            SerialPinChangedEventHandler1 = new SerialPinChangedEventHandler(PinChangedEventHandler);
            // The handler is attached before Open so pin events from the moment of opening are
            // delivered.
            sPort.PinChanged += SerialPinChangedEventHandler1;

            sPort.Open();

        }
        //------------------------------------------------------------
        //  CloseSerialPort()
        //  1) Called by "End Test" button operation in main program
        //  2) Closes the RS232 port from listening
        //------------------------------------------------------------
        public static void CloseSerialPort()
        {
            try
            {
                // Any exception is swallowed, including when no port was ever created, so this can
                // be called repeatedly.
                sPort.Close();
            }
            catch
            {

            }
        }
        //------------------------------------------------------------
        //  writeSerialData()
        //  1) Called by SendSerial() in main program
        //  2) Sends a byte array over the RS232 port
        //------------------------------------------------------------
        public static async void writeSerialData(byte[] dataToWrite)
        {
            // async void: the caller gets no task, so it cannot wait for the write to finish. A
            // failed write (port closed, device removed) is noted here, not thrown to the UI.
            try
            {
                await sPort.BaseStream.WriteAsync(dataToWrite, 0, dataToWrite.Length);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Note: writing to the serial port failed: " + ex.Message);
            }
        }
        //------------------------------------------------------------
        //  readSerialDataOrTimeOut()
        //  1) Called by program's continous 100ms loop
        //  2) Reads anything in the RS232 buffer, even if nothing
        //     was sent
        //------------------------------------------------------------
        public static async System.Threading.Tasks.Task<byte[]> readSerialDataOrTimeOut()
        {
            byte[] buff = new byte[4096];
            // Takes whatever is available, up to 4096 bytes. The result is sized to the bytes
            // actually read, so a count of zero returns an empty array.
            int count = await sPort.BaseStream.ReadAsync(buff, 0, buff.Length);


            byte[] output = new byte[count];
            if (count > 0)
            {
                Buffer.BlockCopy(buff, 0, output, 0, count);
            }

            return output;
        }

        //------------------------------------------------------
        // GetSerialPortCTS()
        //  1) Called by continuous 100ms loop
        // Get the Clear To Send value
        //------------------------------------------------------
        public static bool GetSerialPortCTS()

        {
            // CtsHolding throws InvalidOperationException when the port is not open.
            return sPort.CtsHolding;

        }

        internal static void PinChangedEventHandler(object sender, SerialPinChangedEventArgs e)
        {
            switch (e.EventType)
            {
                case SerialPinChange.Break:
                    break;
                case SerialPinChange.CDChanged:
                    break;
                case SerialPinChange.CtsChanged:
                    break;
                case SerialPinChange.DsrChanged:
                    break;
                case SerialPinChange.Ring:
                    break;
                default:
                    break;
            }
        }
        #endregion
    }
}
