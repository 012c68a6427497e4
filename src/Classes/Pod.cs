using System.IO.Ports;

namespace windows_podutility.Classes
{
    public class Pod
    {
        public Pod(SerialPort serialPort, string serialPortNumber, string model, string version, string mac)
        {
            SerialPort = serialPort;
            SerialPortNumber = serialPortNumber;
            Model = model;
            Version = version;
            Mac = mac;
        }

        public Pod()
        {
        }

        public string Mac { get; set; }

        public string Model { get; set; }

        public SerialPort SerialPort { get; set; }

        public string SerialPortNumber { get; set; }

        public string Version { get; set; }
    }
}
