/*
 * Drives PodManager against StandInPod, a socat pseudo-terminal pair whose device end is answered
 * by the PodStandIn program. Tests cover discovery, setting the serial number, the request and
 * response calls, replies that arrive one byte at a time, and sends that skip reading a reply.
 */
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading.Tasks;
using Newtonsoft.Json;
using windows_podutility.Classes;
using Xunit;

namespace windows_podutility.Tests
{
    public class PodManagerTests
    {
        private static readonly string[] StandIn = { "--version", "1.0.0.200", "--model", "POD-X", "--mac", "AA:BB:CC:DD:EE:FF", "--serial", "SN-OLD" };

        [Fact]
        public void GetPodsInfo_ReadsThePodThatAnswers_AndSkipsAnEmptyName()
        {
            using var standIn = new StandInPod(StandIn);

            // The empty name comes first; Assert.Single then shows it added no pod and did not
            // stop the scan.
            PodManager.GetPodsInfo(new List<string> { "", standIn.HostPath });

            var pod = Assert.Single(PodManager.Pods);
            Assert.Equal("SN-OLD", pod.SerialNumber);
            Assert.Equal("POD-X", pod.Model);
            Assert.Equal("1.0.0.200", pod.Version);
            Assert.Equal("AA:BB:CC:DD:EE:FF", pod.Mac);
            Assert.Equal(standIn.HostPath, pod.SerialPort.PortName);
        }

        [Fact]
        public void GetPodsInfo_GivesNoPod_WhereNothingAnswers()
        {
            // Null arguments start only the socat pair, so no process answers on the port.
            using var silent = new StandInPod(null);

            PodManager.GetPodsInfo(new List<string> { silent.HostPath });

            Assert.Empty(PodManager.Pods);
        }

        [Fact]
        public void SetSerialName_ThenUpdatePodInfo_HoldsTheNewSerialNumber()
        {
            using var standIn = new StandInPod(StandIn);
            PodManager.GetPodsInfo(new List<string> { standIn.HostPath }, false);
            var port = PodManager.Pods[0].SerialPort;

            var response = PodManager.FastResponse(port, PodCommand.SetSerialName, out _, 2000, "#{\"SerialNum\": " + JsonConvert.ToString("SN-NEW") + "}");

            Assert.Equal(PodCommand.SetSerialName_Success, PodFunc.GetEnumValueFromInt(response.Code));
            Assert.True(PodManager.UpdatePodInfo(port));
            Assert.Equal("SN-NEW", PodManager.Pods[0].SerialNumber);
            // A fresh SerialPort object on the same path is expected to yield false.
            Assert.False(PodManager.UpdatePodInfo(new SerialPort(standIn.HostPath)));
        }

        [Fact]
        public async Task GetResponse_And_FastResponse_ReturnThePodsReply()
        {
            using var standIn = new StandInPod(StandIn);
            var port = new SerialPort(standIn.HostPath);

            // The request carries only the code: 1901 goes out and 1902 with RK_MODEL comes back.
            var model = PodManager.GetResponse(port, new PodManager.Request((short)PodCommand.GetFWModel));
            Assert.Equal((short)PodCommand.GetFWModel_Success, model.Code);
            Assert.Equal("POD-X", (string)model.Content["RK_MODEL"]);

            var mac = await PodManager._FastResponse(port, PodCommand.GetMacAddr);
            Assert.Equal((short)PodCommand.GetMacAddr_Success, mac.Code);
            Assert.Equal("AA:BB:CC:DD:EE:FF", (string)mac.Content["MAC_ADDR"]);

            var unknown = PodManager.FastResponse(new SerialPort(standIn.HostPath), PodCommand.GetADB, out _);
            Assert.Equal(PodCommand.GetADB_Fail, PodFunc.GetEnumValueFromInt(unknown.Code));
        }

        [Fact]
        public async Task A_ReplyThatArrivesInPieces_IsReadWhole()
        {
            // With a 5 ms byte delay the reply arrives one byte at a time, so each read must
            // gather the pieces until the reply is complete.
            using var standIn = new StandInPod("--serial", "SN-SLOW", "--byte-delay", "5");

            PodManager.GetPodsInfo(new List<string> { standIn.HostPath }, false);
            Assert.Equal("SN-SLOW", Assert.Single(PodManager.Pods).SerialNumber);
            Assert.True(PodManager.UpdatePodInfo(PodManager.Pods[0].SerialPort));

            var mac = PodManager.GetResponse(new SerialPort(standIn.HostPath), new PodManager.Request((short)PodCommand.GetMacAddr));
            Assert.Equal("00:11:22:33:44:55", (string)mac.Content["MAC_ADDR"]);
            var model = await PodManager._FastResponse(new SerialPort(standIn.HostPath), PodCommand.GetFWModel);
            Assert.Equal("POD-1", (string)model.Content["RK_MODEL"]);
        }

        [Fact]
        public void FastResponse_WithoutReadCallBack_DoesNotWaitForTheReply()
        {
            using var silent = new StandInPod(null);
            using var port = new SerialPort(silent.HostPath);

            // Nothing answers here. With NeedReadCallBack false the call is expected to return
            // null well under the 2000 ms timeout it is given.
            var response = PodManager.FastResponse(port, PodCommand.Reboot, out double taskTime, 2000, "", NeedReadCallBack: false);

            Assert.Null(response);
            Assert.True(taskTime < 1000, $"took {taskTime} ms");
        }
    }
}
