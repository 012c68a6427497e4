/*
 * Groups a serial port with the serial number, model, version and MAC strings of one Pod; the
 * parameterless constructor leaves every property null so they can be set later.
 */
using System.IO.Ports;

namespace windows_podutility.Classes
{
    public class Pod
    {
        public Pod(SerialPort serialPort, string serialNumber, string model, string version, string mac)
        {
            SerialPort = serialPort;
            SerialNumber = serialNumber;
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

        public string SerialNumber { get; set; }

        public string Version { get; set; }
    }
}
