// Stand-in for the pod: the USB device that BELVEFEN Pod Utility finds as a serial port.
// It opens the serial port path it is given (one end of a socat pseudo-terminal pair) and
// answers PodManager's protocol: a request is a 2-byte little-endian command code, then
// optional ASCII content; a reply is the 2-byte code of the answer, then #-wrapped JSON.
// With --byte-delay MS the reply goes out one byte at a time, MS ms apart, as on a slow line.
//
//   dotnet run --project stubs/PodStandIn -- /tmp/pod-device [--version V] [--model M] [--mac A] [--serial S] [--byte-delay MS]
using System.IO.Ports;
using System.Text;
using System.Text.Json.Nodes;

var pod = new Dictionary<string, string>
{
    ["--version"] = "1.0.0.191",
    ["--model"] = "POD-1",
    ["--mac"] = "00:11:22:33:44:55",
    ["--serial"] = "SN0001",
    ["--byte-delay"] = "0",
};
string portName = null;
for (int i = 0; i < args.Length; i++)
{
    if (pod.ContainsKey(args[i]) && i + 1 < args.Length)
        pod[args[i]] = args[++i];
    else
        portName = args[i];
}

using var port = new SerialPort(portName);
port.Open();
var buffer = new byte[4096];
int byteDelay = int.Parse(pod["--byte-delay"]);
while (true)
{
    int count = port.Read(buffer, 0, buffer.Length);
    if (count < 2)
        continue;
    short code = BitConverter.ToInt16(buffer, 0);
    var (replyCode, reply) = Answer(code, Encoding.ASCII.GetString(buffer, 2, count - 2));
    byte[] bytes = BitConverter.GetBytes(replyCode).Concat(Encoding.ASCII.GetBytes("#" + reply.ToJsonString() + "#")).ToArray();
    if (byteDelay == 0)
        port.Write(bytes, 0, bytes.Length);
    else
        foreach (byte b in bytes)
        {
            port.Write(new[] { b }, 0, 1);
            Thread.Sleep(byteDelay);
        }
}

(short, JsonObject) Answer(short code, string content)
{
    switch (code)
    {
        case 1801: // GetFWVersion
            return (1802, new JsonObject { ["RK_VERSION"] = pod["--version"] });
        case 1901: // GetFWModel
            return (1902, new JsonObject { ["RK_MODEL"] = pod["--model"] });
        case 2001: // GetMacAddr
            return (2002, new JsonObject { ["MAC_ADDR"] = pod["--mac"] });
        case 2101: // GetSerialName
            return (2102, new JsonObject { ["SerialNum"] = pod["--serial"] });
        case 2111: // SetSerialName
            try
            {
                if (JsonNode.Parse(content.Replace("#", string.Empty))?["SerialNum"] is JsonValue serial)
                {
                    pod["--serial"] = serial.GetValue<string>();
                    return (2112, new JsonObject { ["SerialNum"] = pod["--serial"] });
                }
            }
            catch (Exception) { }
            return (2113, new JsonObject());
        case 1301: // Reboot
            return (1302, new JsonObject());
        case 2801: // StopProjection
            return (2802, new JsonObject());
        default: // the _Fail value of any other command
            return ((short)(code + 2), new JsonObject());
    }
}
