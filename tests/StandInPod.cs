/*
 * Gives each test a linked pair of pseudo-terminals made by socat, optionally with the PodStandIn
 * program on the device end. The constructor waits until the links exist, then until the program
 * answers. Dispose kills both processes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Threading;
using windows_podutility.Classes;

namespace windows_podutility.Tests
{
    /// <summary>A socat pseudo-terminal pair; unless its arguments are null, the pod stand-in answers on its device end.</summary>
    public sealed class StandInPod : IDisposable
    {
        private readonly Process socat;
        private readonly Process pod;

        public string HostPath { get; }

        public StandInPod(params string[] standInArgs)
        {
            // A fresh GUID keeps the paths of concurrent instances apart.
            string name = Guid.NewGuid().ToString("N");
            HostPath = Path.Combine(Path.GetTempPath(), "pod-host-" + name);
            string devicePath = Path.Combine(Path.GetTempPath(), "pod-device-" + name);
            // Raw mode with echo off passes bytes unchanged, so a request written to HostPath
            // reaches only the device end.
            socat = Process.Start("socat", $"pty,raw,echo=0,link={HostPath} pty,raw,echo=0,link={devicePath}");
            // Waits at most 100 × 50 ms = 5 s for both links to appear.
            for (int i = 0; i < 100 && !(File.Exists(HostPath) && File.Exists(devicePath)); i++)
                Thread.Sleep(50);
            if (standInArgs == null)
                return;
            // The DLL is looked for beside the test assembly. The device path is the program's
            // first argument, and the flags follow it.
            var start = new ProcessStartInfo("dotnet") { ArgumentList = { Path.Combine(AppContext.BaseDirectory, "PodStandIn.dll"), devicePath } };
            foreach (var arg in standInArgs)
                start.ArgumentList.Add(arg);
            pod = Process.Start(start);
            WaitUntilAnswering();
        }

        /// <summary>Asks for the serial number until the stand-in answers, then drops the answer.</summary>
        private void WaitUntilAnswering()
        {
            using var port = new SerialPort(HostPath);
            port.Open();
            // Sends the serial-number request up to 50 times, 200 ms apart (10 s), and stops as
            // soon as any reply byte is waiting.
            for (int i = 0; i < 50 && port.BytesToRead == 0; i++)
            {
                var request = PodManager.Request.RequestToBytes(new PodManager.Request((short)PodCommand.GetSerialName));
                port.Write(request, 0, request.Length);
                Thread.Sleep(200);
            }
            // The extra pause lets the rest of a reply arrive, so discarding the buffer leaves
            // nothing for the tests to misread.
            Thread.Sleep(200);
            port.DiscardInBuffer();
        }

        public void Dispose()
        {
            // The pod process stops before socat. For a silent pair, pod is null and is skipped.
            foreach (var process in new[] { pod, socat })
            {
                if (process == null)
                    continue;
                process.Kill();
                process.WaitForExit();
            }
        }
    }
}
