/*
 * Finds serial-port devices whose USB VID/PID matches one of three hard-coded pairs. It queries
 * each one over its port for firmware version, model, MAC address and serial number, and keeps the
 * devices that answer successfully in the static Pods list. Devices are found through WMI
 * (Win32_SerialPort or Win32_PnPEntity), then reached either by an inline polling loop
 * (GetPodsInfo, Initialize) or by GetPodInfo over FastResponse. Every exchange sends a two-byte
 * command code plus optional ASCII text and gets back a two-byte result code plus text that is
 * usually JSON, packed and unpacked by Request and Response. A reply counts as success when its
 * code's last decimal digit is 2, and every scan method replaces Pods with a new list before
 * filling it.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace windows_podutility.Classes
{
    public class PodManager
    {
        private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Shared result of the latest scan. Each scan method assigns a fresh list before adding
        /// devices, so a caller holding the old reference keeps a list that no longer changes.
        /// UpdatePodInfo is the only member here that edits entries in place, and it matches them
        /// by SerialPort reference.
        /// </summary>
        public static List<Pod> Pods { get; private set;} = new List<Pod>();
        /// <summary>
        /// Rebuilt on every access, in the same order as Pods. A pod whose SerialPort is null
        /// contributes an empty string rather than being dropped, so the count always equals
        /// Pods.Count.
        /// </summary>
        public static List<string> PodPorts => (Pods == null || Pods.Count == 0) ? new List<string>() : Pods.Select(p => p.SerialPort?.PortName ?? "").ToList();

        /// <summary>
        /// Outgoing message: a 16-bit command code, which every call here builds by casting a
        /// PodCommand to short, and optional text sent right after it.
        /// </summary>
        public class Request
        {
            public Request(short code, string content = null)
            {
                Code = code;
                Content = content;
            }
            public short Code { get; set; }
            public string Content { get; set; }
            /// <summary>
            /// Packs the code with BitConverter in the machine's byte order, low byte first on
            /// little-endian machines, then appends the content as ASCII, where non-ASCII
            /// characters become '?'. For example, code 0x0103 with content "AB" gives 03 01 41 42,
            /// and with null or empty content only 03 01. The request must not be null, because the
            /// log line before the try already dereferences it. An exception inside the try is
            /// logged and the method returns null.
            /// </summary>
            public static byte[] RequestToBytes(Request request)
            {
                logger.Info($"Start request to bytes: {request.Code}, {request.Content}");
                byte[] sendBuffer = null;
                try
                {
                    var bCode = BitConverter.GetBytes(request.Code);
                    if (!string.IsNullOrEmpty(request.Content))
                    {
                        var bContent = Encoding.ASCII.GetBytes(request.Content);
                        sendBuffer = bCode.Concat(bContent).ToArray();
                    }
                    else
                    {
                        sendBuffer = bCode;
                    }
                }
                catch (Exception ex)
                {
                    logger.Error($"Exception request to bytes: {ex.Message}");
                }
                return sendBuffer;
            }
        }
        /// <summary>
        /// Incoming message: the two-byte result code, the payload parsed as JSON when possible
        /// (typed dynamic so callers can index it by key), and the same payload as raw ASCII text.
        /// </summary>
        public class Response
        {
            public Response(short code, object content)
            {
                Code = code;
                Content = content;
            }
            public Response(short code, object content, string asciicontent)
            {
                Code = code;
                Content = content;
                ASCIIContent = asciicontent;
            }

            public short Code { get; set; }
            public dynamic Content { get; set; }
            public string ASCIIContent { get; set; }
            /// <summary>
            /// Splits a raw reply into code and payload. With at least two bytes, the first two
            /// become the code and the rest is both JSON-parsed and kept as ASCII. A single byte
            /// yields code -1 with that byte's text as both Content and ASCIIContent. Null or empty
            /// input returns null, which callers treat as no reply.
            /// </summary>
            public static Response BytesToResponse(byte[] bytesRead)
            {
                Response response = null;
                if (bytesRead != null && bytesRead.Any() && bytesRead.Length >= 2)
                {
                    try
                    {
                        // Example on a little-endian machine: bytes 02 00 7B 7D give code 2 and
                        // payload "{}".
                        short Code = BitConverter.ToInt16(bytesRead.Take(2).ToArray(), 0);
                        dynamic Content = null;
                        try
                        {
                            // Every '#' is stripped before parsing, and a parse failure is
                            // swallowed, so Content stays null while ASCIIContent is still filled.
                            // Without a type argument Json.NET returns a JToken such as a JObject,
                            // which lets callers write Content["key"]. A missing key yields null
                            // rather than an exception.
                            Content = Newtonsoft.Json.JsonConvert.DeserializeObject(Encoding.Default.GetString(bytesRead.Skip(2).Take(bytesRead.Length).ToArray()).Replace("#", string.Empty));
                        }
                        catch { }
                        // The ASCII copy still contains any '#' characters, so it can differ from
                        // the text that was parsed.
                        var ASCIIContent = Encoding.ASCII.GetString(bytesRead.Skip(2).Take(bytesRead.Length).ToArray());
                        response = new Response(Code, Content, ASCIIContent);
                    }
                    catch (Exception e)
                    {
                        logger.Error($"Exception bytes to response: {e.Message}");
                    }
                }
                else
                {
                    logger.Warn($"Response: bytesRead.Any() && bytesRead != null && bytesRead.Length({bytesRead?.Length}) >= 2");
                    if (bytesRead != null && bytesRead.Any())
                    {
                        try
                        {
                            // Code -1 marks a reply too short to carry a code. Since -1 % 10 is
                            // -1, the last-digit success checks treat it as a failure.
                            short code = -1;
                            dynamic ascii = System.Text.Encoding.ASCII.GetString(bytesRead);
                            var read = System.Text.Encoding.ASCII.GetString(bytesRead);
                            response = new Response(code, ascii, read);
                        }
                        catch (Exception e)
                        {
                            logger.Error($"Exception bytes to response: {e.Message}");
                        }
                    }
                }
                // Carriage returns, line feeds and spaces are removed so the entry stays on one
                // line. With a null response both fields log as empty.
                logger.Info($"End bytes to response: {response?.Code}, {Convert.ToString(response?.Content)?.Replace("\r", string.Empty)?.Replace("\n", string.Empty)?.Replace(" ", string.Empty)}");
                return response;
            }
        }

        /// <summary>
        /// 建立COM port溝通取得Pods Info
        /// </summary>
        /// <param name="ports"></param>
        /// <param name="stopProjection"></param>
        public static void GetPodsInfo(List<string> ports, bool stopProjection = true)
        {
            // Handles the given port names one after another: open the port, drain stale input,
            // send the four info queries, and add a Pod only when all four succeed, optionally
            // followed by StopProjection. Blank names are skipped. Any exception on one port is
            // logged by the catches at the end and the loop moves on to the next name, so one bad
            // port does not stop the scan.
            logger.Info("----------Start GetPodsInfo");
            // The shared list is reset up front, so ports that fail leave no entries behind from
            // an earlier scan.
            Pods = new List<Pod>();

            foreach (var portName in ports)
            {
                if (string.IsNullOrWhiteSpace(portName))
                {
                    logger.Warn("Skipping empty portName");
                    continue;
                }
                logger.Info($"Start get pod info : {portName}");
                try
                {
                    using (var serialPort = new SerialPort(portName))
                    {
                        // Only UnauthorizedAccessException, which Open throws when the port is
                        // already in use, is retried. There are three attempts with a 500 ms pause
                        // after each failure, so up to 1.5 s of waiting. Any other open error goes
                        // straight to the outer catches.
                        const int MaxOpenRetries = 3;
                        bool opened = false;
                        for (int retry = 1; retry <= MaxOpenRetries; retry++)
                        {
                            try
                            {
                                serialPort.Open();
                                opened = true;
                                break;
                            }
                            catch (System.UnauthorizedAccessException ex)
                            {
                                logger.Warn($"[PodManager][GetPodsInfo][{portName}] Open failed (retry {retry}/{MaxOpenRetries}) : {ex.Message}");
                                Thread.Sleep(500);
                            }
                        }
                        if (!opened)
                        {
                            logger.Error($"[PodManager][GetPodsInfo][{portName}] Cannot open port after {MaxOpenRetries} retries. Skipping...");
                            // continue leaves the using block, so this SerialPort is disposed
                            // before the next name is tried.
                            continue;
                        }
                        // Discards whatever was already buffered, so an old, partly read reply is
                        // not taken as the answer to the first query.
                        string lastMsg = serialPort.ReadExisting();
                        if (lastMsg != string.Empty && lastMsg.Length > 0)
                        {
                            logger.Info($"[PodManager][Initialize][GetPodInfo]lastMsg:{lastMsg}");
                        }

                        var podInfos = new Dictionary<PodCommand, string>();
                        // These are the four answers the Pod constructor needs. Their order only
                        // sets the send order, because each answer is stored under its command
                        // key.
                        PodCommand[] podCommands = new PodCommand[]
                        {
                            PodCommand.GetFWVersion,//韌體版本
                            PodCommand.GetFWModel,//品號
                            PodCommand.GetMacAddr,//MacAddress
                            PodCommand.GetSerialName,//機號
                        };
                        List<bool> results = new List<bool>();
                        foreach (PodCommand pc in podCommands)
                        {
                            var buffersend = Request.RequestToBytes(new Request((short)pc, null));
                            serialPort.Write(buffersend, 0, buffersend.Length);
                            DateTime dtStart = DateTime.Now;
                            byte[] bytesRead = new byte[] { };
                            // Polls every 16 ms for up to 2000 ms and appends whatever has
                            // arrived. A reply may come in several chunks, so the loop stops only
                            // when some bytes are in and a later poll finds nothing pending. A
                            // silent device costs the full two seconds. Read errors are logged and
                            // polling goes on.
                            while ((DateTime.Now - dtStart).TotalMilliseconds <= 2000)
                            {
                                Thread.Sleep(16);
                                try
                                {
                                    if (serialPort.BytesToRead > 0)
                                    {
                                        var readBuffer = new byte[serialPort.BytesToRead];
                                        // Read may return fewer bytes than requested, so only the
                                        // count it reports is kept through Take.
                                        bytesRead = bytesRead.Concat(readBuffer.Take(serialPort.Read(readBuffer, 0, readBuffer.Length))).ToArray();
                                    }
                                    else if (bytesRead.Any())
                                        break;// 分段回傳值已收完
                                }
                                catch (System.Exception exRead)
                                {
                                    logger.Info($"[PodManager][Initialize][GetPodInfo]exRead:{exRead.Message}\r\n{exRead.StackTrace}");
                                }
                            }

                            Response response = null;
                            if (bytesRead.Any())
                            {
                                response = Response.BytesToResponse(bytesRead);
                            }
                            if (response != null)
                            {
                                // Each info command stores one string field from the JSON reply.
                                // If Content is null because the payload was not valid JSON, the
                                // dynamic lookup throws and the outer catches abandon this port. A
                                // missing key stores null instead.
                                switch (pc)
                                {
                                    case PodCommand.GetSerialName:
                                        podInfos.Add(pc, (string)response.Content["SerialNum"]);
                                        break;
                                    case PodCommand.GetFWModel:
                                        podInfos.Add(pc, (string)response.Content["RK_MODEL"]);
                                        break;
                                    case PodCommand.GetFWVersion:
                                        podInfos.Add(pc, (string)response.Content["RK_VERSION"]);
                                        break;
                                    case PodCommand.GetMacAddr:
                                        podInfos.Add(pc, (string)response.Content["MAC_ADDR"]);
                                        break;
                                    default:
                                        podInfos.Add(pc, response.ASCIIContent);
                                        break;
                                }
                                // Success depends only on the result code: its last decimal digit
                                // must be 2, so 2, 12 and 102 pass while 13 and -1 fail. The value
                                // has already been stored in podInfos even when the code fails.
                                if (response.Code % 10 != 2)
                                    results.Add(false);
                                else
                                    results.Add(true);
                            }
                            else
                            {
                                results.Add(false);
                            }
                        }
                        // All four results must be true, so a missing reply or a failing code on
                        // any query drops the device. Any non-null reply adds its entry, so when
                        // all four pass, every key looked up below exists.
                        if (!results.Contains(false))
                        {
                            Pod pod = new Pod(serialPort, podInfos[PodCommand.GetSerialName], podInfos[PodCommand.GetFWModel], podInfos[PodCommand.GetFWVersion], podInfos[PodCommand.GetMacAddr]);

                            // StopProjection gets a 20-second window instead of two, and the loop
                            // still ends early once the reply stops growing. Its result is only
                            // logged: a failing or missing reply does not keep the Pod out of the
                            // list.
                            if (stopProjection)
                            {
                                var buffersend = Request.RequestToBytes(new Request((short)PodCommand.StopProjection, null));
                                serialPort.Write(buffersend, 0, buffersend.Length);
                                logger.Info($"Sent StopProjection to {portName}");
                                DateTime dtStart = DateTime.Now;
                                byte[] bytesRead = new byte[] { };
                                // 延長等待時間到 20 秒 (解決 Pod 投影關閉需時較久的問題)
                                while ((DateTime.Now - dtStart).TotalMilliseconds <= 20000)
                                {
                                    Thread.Sleep(16);
                                    try
                                    {
                                        if (serialPort.BytesToRead > 0)
                                        {
                                            var readBuffer = new byte[serialPort.BytesToRead];
                                            bytesRead = bytesRead.Concat(readBuffer.Take(serialPort.Read(readBuffer, 0, readBuffer.Length))).ToArray();
                                        }
                                        else if (bytesRead.Any())
                                            break;// 分段回傳值已收完
                                    }
                                    catch (System.Exception exRead)
                                    {
                                        logger.Info($"[PodManager][Initialize][GetPodInfo]exRead:{exRead.Message}\r\n{exRead.StackTrace}");
                                    }
                                }

                                Response response = null;
                                if (bytesRead.Any())
                                {
                                    response = Response.BytesToResponse(bytesRead);
                                }
                                if (response != null)
                                    logger.Info($"{PodCommand.StopProjection}\t" + $"Result:{response.Code}\t{PodFunc.GetEnumNameFromValue(response.Code)}");

                            }
                            else
                            {
                                logger.Info($"Skipped StopProjection for {portName}");
                            }

                            // The pod is added after the StopProjection exchange, or right away
                            // when stopProjection is false.
                            Pods.Add(pod);
                        }

                        // Closes the port before the next name is handled; disposal follows when
                        // the using block ends.
                        if (serialPort.IsOpen)
                            serialPort.Close();
                    }
                }
                catch (UnauthorizedAccessException ex)
                {
                    // The four catches differ only in the exception type named in the log. Each
                    // one lets the loop continue with the next port name.
                    logger.Error($"[PodManeger][CheckWin32_SerialPort][{portName}]UnauthorizedAccessException:{ex.Message}\r\n{ex.StackTrace}");
                }
                catch (System.IO.IOException ex)
                {
                    logger.Error($"[PodManeger][CheckWin32_SerialPort][{portName}]IOException:{ex.Message}\r\n{ex.StackTrace}");
                }
                catch (InvalidOperationException ex)
                {
                    logger.Error($"[PodManeger][CheckWin32_SerialPort][{portName}]InvalidOperationException:{ex.Message}\r\n{ex.StackTrace}");
                }
                catch(Exception ex)
                {
                    logger.Error($"[PodManeger][CheckWin32_SerialPort][{portName}]Exception:{ex.Message}\r\n{ex.StackTrace}");
                }
                // Reached for every non-blank name except those skipped after failed open retries,
                // whose continue bypasses this line.
                logger.Info($"End get pod info : {portName}");
            }
            logger.Info("----------End GetPodsInfo");
        }


        public static void GetPods()
        {
            // Finds pods by USB identity first, then passes only the matching COM names to
            // GetPodsInfo. Each VID/PID pair runs its own WMI query through CheckComport. The
            // HashSet collapses a port that matches more than one pair into a single entry, so it
            // is opened only once.
            logger.Info("----------Start check if created comport is pod");
            Pods = new List<Pod>();
            List<string[]> vidPidList = new List<string[]>();
            vidPidList.Add(new string[] { "2207", "0019" });
            vidPidList.Add(new string[] { "2207", "0011" });
            vidPidList.Add(new string[] { "2207", "00FF" });
            HashSet<string> validPortNames = new HashSet<string>();
            foreach (var vidpid in vidPidList)
            {
                string targetVID = vidpid[0];
                string targetPID = vidpid[1];
                List<string> matchedPortNames;
                if (CheckComport(targetVID, targetPID, out matchedPortNames))
                {
                    foreach (var portName in matchedPortNames)
                    {
                        validPortNames.Add(portName);
                    }
                }
            }
            // With no match GetPodsInfo is not called and Pods stays the empty list assigned
            // above. Otherwise GetPodsInfo resets it again and sends StopProjection by default.
            if (validPortNames.Count > 0)
                GetPodsInfo(validPortNames.ToList());

            logger.Info("----------End check if created comport is pod");
        }

        public static void GetPods_Back(string[] portNames)
        {
            // Checks the given names one at a time and stops at the first port that turns out to
            // be a pod, so at most one pod is added. Each name re-runs a query over every
            // Win32_PnPEntity. The device is reached through GetPodInfo and FastResponse, which
            // open and close the port for each command.
            logger.Info("Start check if created comport is pod");
            Pods = new List<Pod>();

            double portTaskTime = 0;
            foreach (string portName in portNames)
            {
                logger.Info($"Start check comport: {portName}");
                string msg = $"Isn't pod: {portName}";
                var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PnPEntity ");
                // Only ports whose Plug and Play entry carries one of the listed hardware IDs are
                // opened at all.
                if (CheckVIDPID(searcher.Get(), portName))
                {
                    try
                    {
                        var serialPort = new SerialPort(portName);
                        Dictionary<PodCommand, string> podInfos;
                        if (GetPodInfo(serialPort, out podInfos))
                        {
                            msg = $"Is pod: {portName}";
                            Pod pod = new Pod(serialPort, podInfos[PodCommand.GetSerialName], podInfos[PodCommand.GetFWModel], podInfos[PodCommand.GetFWVersion], podInfos[PodCommand.GetMacAddr]);
                            // StopProjection is given 20000 ms, but FastResponse still returns as
                            // soon as the reply stops growing.
                            var result = FastResponse(serialPort, PodCommand.StopProjection, out portTaskTime, 20000);
                            if (result != null)
                                logger.Info($"{PodCommand.StopProjection}\t" + $"Result:{result.Code}\t{PodFunc.GetEnumNameFromValue(result.Code)}");
                            Pods.Add(pod);
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception on this port is logged and the loop goes on to the next
                        // name.
                        logger.Info($"isPodVIDPID:exception\n{ex.Message}");
                    }
                }
                logger.Info(msg);
                logger.Info($"End check comport");
                if (Pods.Any())
                    break;
            }
            logger.Info("End check if created comport is pod");
        }

        /// <summary>
        /// 使用COM Port 取得Pod Info
        /// </summary>
        /// <param name="serialPort"></param>
        /// <param name="podInfos"></param>
        /// <returns></returns>
        public static bool GetPodInfo(SerialPort serialPort, out Dictionary<PodCommand, string> podInfos)
        {
            // Starts as true. Any failed query sets it to false and stops the loop, so later
            // commands are not sent and podInfos may be partial. Callers must read podInfos only
            // when this method returns true.
            bool result = true;
            podInfos = new Dictionary<PodCommand, string>();
            PodCommand[] podCommands = new PodCommand[]
            {
                PodCommand.GetFWVersion,//韌體版本
                PodCommand.GetFWModel,//品號
                PodCommand.GetMacAddr,//MacAddress
                PodCommand.GetSerialName,//機號
            };
            try
            {
                foreach (PodCommand pc in podCommands)
                {
                    // Each FastResponse call opens the port if needed and closes it afterwards.
                    // The four queries therefore use four separate open/close cycles, each of
                    // which drains leftover input.
                    var response = FastResponse(serialPort, pc, out double taskTime);
                    if (response != null)
                    {
                        switch (pc)
                        {
                            case PodCommand.GetSerialName:
                                podInfos.Add(pc, (string)response.Content["SerialNum"]);
                                break;
                            case PodCommand.GetFWModel:
                                podInfos.Add(pc, (string)response.Content["RK_MODEL"]);
                                break;
                            case PodCommand.GetFWVersion:
                                podInfos.Add(pc, (string)response.Content["RK_VERSION"]);
                                break;
                            case PodCommand.GetMacAddr:
                                podInfos.Add(pc, (string)response.Content["MAC_ADDR"]);
                                break;
                            default:
                                podInfos.Add(pc, response.ASCIIContent);
                                break;
                        }
                        logger.Info($"{pc}\t" + $"Task:({taskTime})ms\t" + $"Result:{response.Code}\t{PodFunc.GetEnumNameFromValue(response.Code)}\n{response.ASCIIContent}");
                        // A code whose last decimal digit is 2 moves on to the next command. Any
                        // other code, for example 13, falls through to result = false.
                        if (response.Code % 10 == 2)
                            continue;

                        result = false;
                        break;
                    }

                    // Reached only when FastResponse returned null, meaning no reply or an
                    // exception, because a non-null reply always either continues or breaks above.
                    result = false;
                    break;
                }

            }
            catch (System.Exception e)
            {
                // Catches dynamic lookup failures, such as a null Content when the reply was not
                // JSON, and reports them as false.
                logger.Info($"[PodManager][GetPodInfo]Exception:{e.Message}\r\n{e.StackTrace}");
                result = false;
            }

            return result;
        }

        public static bool UpdatePodInfo(SerialPort serialPort)
        {
            // Re-queries a pod already in Pods and puts a fresh Pod at the same index. The lookup
            // compares SerialPort references, not port names, so a new SerialPort object for the
            // same COM name is not found and the method returns false without contacting the
            // device. A failed query also returns false and leaves the old entry as it was.
            int index = Pods.FindIndex(item => item.SerialPort == serialPort);
            Dictionary<PodCommand, string> podInfos;
            if (index != -1)
            {
                if (GetPodInfo(serialPort, out podInfos))
                {
                    Pod pod = new Pod(serialPort, podInfos[PodCommand.GetSerialName], podInfos[PodCommand.GetFWModel], podInfos[PodCommand.GetFWVersion], podInfos[PodCommand.GetMacAddr]);
                    Pods[index] = pod;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 在已取得的裝置集合之中尋找符合特徵碼的裝置
        /// </summary>
        /// <param name="managementObjectCollection"></param>
        /// <param name="portName"></param>
        /// <returns></returns>
        private static bool CheckVIDPID(ManagementObjectCollection managementObjectCollection, string portName)
        {
            // Looks for the WMI entity whose Name contains the port name followed by a word
            // boundary, so "COM1" matches "... (COM1)" but not "... (COM10)". The first such
            // entity decides the result: true if any of its hardware IDs contains one of the three
            // prefixes, false otherwise. If no entity matches, the result stays false.
            logger.Info($"Start check if created comport VID、PID is pod: {portName}");
            bool result = false;
            // These are matched as substrings, so a hardware ID with further text after the PID
            // still counts.
            string[] podVIDPIDs = new string[] { @"USB\VID_2207&PID_0019", @"USB\VID_2207&PID_0011", @"USB\VID_2207&PID_00FF" };
            foreach (ManagementBaseObject managementBaseObject in managementObjectCollection)
            {
                // An error on one entity, such as a null Name or HardwareID, is logged and the
                // loop goes on to the next entity.
                try
                {
                    if(managementBaseObject != null)
                    {
                        if (Regex.IsMatch(managementBaseObject.GetPropertyValue("Name").ToString(), Regex.Escape(portName) + @"\b"))
                        {
                            if ((((string[])managementBaseObject.GetPropertyValue("HardwareID")).Any(p => podVIDPIDs.Any(i => p.Contains(i))) == false))
                            {
                                result = false;
                                logger.Info("Isn't pod VID、PID");
                            }
                            else
                            {
                                result = true;
                                logger.Info("Is pod VID、PID");
                            }
                            break;
                        }
                    }
                    else
                    {
                        logger.Info("managementBaseObject is null");
                    }

                }
                catch (Exception ex)
                {
                    logger.Error($"Exception check if created comport VID、PID is pod: {ex.Message}\r\n{ex.StackTrace}");
                }

            }

            logger.Info("End check if created comport VID、PID is pod");
            return result;
        }

        public static bool CheckVIDPID(ManagementObjectCollection managementObjectCollection, string portName, string targetVIDPID)
        {
            // Runs the same search as the private overload, but with one caller-supplied fragment
            // of the form USB\VID_xxxx&PID_yyyy tested as a substring of each hardware ID. The
            // first entity whose Name matches the port decides the result. Per-entity errors are
            // logged and skipped.
            logger.Info($"Start check if created comport VID、PID is pod: {portName}");
            bool result = false;
            foreach (ManagementBaseObject managementBaseObject in managementObjectCollection)
            {
                try
                {
                    if (Regex.IsMatch(managementBaseObject.GetPropertyValue("Name").ToString(), Regex.Escape(portName) + @"\b"))
                    {
                        if ((((string[])managementBaseObject.GetPropertyValue("HardwareID")).Any(p => p.Contains(targetVIDPID)) == false))
                        {
                            result = false;
                            logger.Info("Isn't pod VID、PID");
                        }
                        else
                        {
                            result = true;
                            logger.Info("Is pod VID、PID");
                        }
                        break;
                    }
                }
                catch (Exception ex)
                {
                    logger.Error($"Exception check if created comport VID、PID is pod: {ex.Message}");
                }
            }

            logger.Info("End check if created comport VID、PID is pod");
            return result;
        }

        public static bool CheckComport(string targetVID, string targetPID, out List<string> portName)
        {
            // Fills portName with the DeviceID of each Win32_SerialPort whose PNP ID carries
            // exactly the requested VID and PID. The comparison is ordinal and case-sensitive, and
            // ExtractVidPid only captures uppercase hex, so targets must be four uppercase hex
            // digits such as "00FF". Returns true when at least one port matched.
            portName = new List<string>();
            string strQuery = "SELECT * FROM Win32_SerialPort";

            try
            {
                // 執行 WMI 查詢取得所有已安裝的序列埠裝置
                using (var searcher = new ManagementObjectSearcher(strQuery))
                {
                    // 遍歷查詢結果
                    foreach (ManagementObject device in searcher.Get())
                    {
                        // 取得裝置 ID (COM port 名稱)
                        string deviceId = device["DeviceID"]?.ToString();

                        // 取得完整的 PNP ID (包含 VID / PID)
                        string pnpDeviceId = device["PNPDeviceID"]?.ToString();

                        // 從 PNP ID 字串中解析出 VID 與 PID
                        if (ExtractVidPid(pnpDeviceId, out string vid, out string pid)
                            && !string.IsNullOrEmpty(vid)
                            && !string.IsNullOrEmpty(pid)
                            && vid == targetVID
                            && pid == targetPID)
                        {
                            // 取得編號 (如 "COM3")
                            portName.Add(deviceId);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // An exception, for example Regex.Match rejecting a null PNPDeviceID, ends the
                // enumeration, but ports found before it are still returned. The message goes to
                // the console, not to the NLog logger.
                Console.WriteLine("CheckComport exception:\r\n" + ex.Message + "\r\n" + ex.StackTrace);
            }
            return portName.Count > 0;
        }

        public static bool ExtractVidPid(string pnpDeviceID, out string vid, out string pid)
        {
            // Pulls the first VID_xxxx&PID_xxxx pair from a PNP device ID:
            // "USB\VID_1234&PID_ABCD\5&..." gives vid "1234" and pid "ABCD". Only four uppercase
            // hex digits match, so lowercase IDs return false with both outputs empty. A null
            // input makes Regex.Match throw ArgumentNullException, which this method does not
            // catch.
            bool result = true;
            // 宣告正規表達式，用以取出 VID 與 PID
            Regex objVidPidRegex = new Regex(@"VID_(?<VID>[0-9A-F]{4})&PID_(?<PID>[0-9A-F]{4})");

            // 嘗試從 pnpDeviceID 中找出 VID/PID
            Match objMatch = objVidPidRegex.Match(pnpDeviceID);
            if (objMatch.Success)
            {
                vid = objMatch.Groups["VID"].Value;
                pid = objMatch.Groups["PID"].Value;
            }
            else
            {
                vid = string.Empty;
                pid = string.Empty;
                result = false;
            }
            return result;
        }


        /// <summary>
        /// 檢查Win32_SerialPort是否為Pod,Win32_SerialPort是使用COM Port裝置
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="portName"></param>
        /// <returns></returns>
        public static bool CheckWin32_SerialPort(ManagementBaseObject instance, out string portName)
        {
            // The return value means "no exception and not rejected", not "is a pod". A non-pod
            // device with a readable VID/PID returns true with portName empty, which is why
            // Initialize also checks for an empty name. portName is set to the DeviceID only when
            // the VID and PID match the listed values.
            bool result = true;
            portName = string.Empty;
            try
            {
                string deviceId = instance["DeviceID"]?.ToString();

                // 取得完整的 PNP ID (包含 VID / PID)
                string pnpDeviceId = instance["PNPDeviceID"]?.ToString();

                // A missing value becomes null, which fails the "0" comparison below just as a
                // nonzero code does.
                string configManagerErrorCode = instance["ConfigManagerErrorCode"]?.ToString(); // 取得設備准備程式代碼

                // 從 PNP ID 字串中解析出 VID 與 PID
                if (ExtractVidPid(pnpDeviceId, out string vid, out string pid))
                {
                    // Any code other than "0", null included, returns false. The check runs only
                    // after a VID/PID was found, so a device without one skips it and returns
                    // true.
                    if (configManagerErrorCode != "0")// 若設備未通過裝置管理員檢查，則忽略此設備
                    {
                        logger.Info("ConfigManagerErrorCode is not 0");
                        logger.Info($"DeviceID:{deviceId},PNPDeviceID:{pnpDeviceId},ConfigManagerErrorCode:{configManagerErrorCode}");
                        return false;
                    }
                    if (!string.IsNullOrEmpty(vid) && !string.IsNullOrEmpty(pid)
                        && vid == "2207")
                    {
                        if (pid == "0019" || pid == "0011" || pid == "00FF")
                        {
                            logger.Info("It's Pod");
                            logger.Info($"DeviceID:{deviceId},PNPDeviceID:{pnpDeviceId},ConfigManagerErrorCode:{configManagerErrorCode}");
                            // 取得編號 (如 "COM3")
                            portName = deviceId;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A null PNPDeviceID ends up here through Regex.Match and gives false with an
                // empty portName.
                logger.Error($"[PodManeger][CheckWin32_SerialPort]Exception:{ex.Message}\r\n{ex.StackTrace}");
                result = false;
            }
            return result;

        }

        public static void Initialize()
        {
            // Goes straight from WMI to the device. Each Win32_SerialPort accepted by
            // CheckWin32_SerialPort is opened and queried the same way as in GetPodsInfo, and
            // every pod that passes is sent StopProjection. Devices are handled one after another
            // inside the WMI enumeration, so each pod adds several seconds to the scan.
            logger.Info($"----------[PodManager][Initialize]");

            // Only the count of these names is checked: with no serial ports reported, the WMI
            // query is skipped and Pods stays empty.
            string[] ports = SerialPort.GetPortNames();
            Pods = new List<Pod>();
            if (ports.Length != 0)
            {
                // The searcher and the result collection are both disposed when the loop ends.
                using (var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_SerialPort"))
                using (var managementObjects = searcher.Get())
                foreach (ManagementObject managementObject in managementObjects)
                {
                    if (CheckWin32_SerialPort(managementObject, out string portName))
                    {
                        // A true result with an empty name means the device is not a pod.
                        if (portName == string.Empty)
                            continue;
                        // 直接開啟 port 取得 pod info（CheckWin32_SerialPort 已判定是 Pod）
                        logger.Info($"-----[PodManager][Initialize][GetPodInfo]{portName}");
                        try
                        {
                            using (SerialPort serialPort = new SerialPort(portName))
                            {
                                // Same retry rule as GetPodsInfo: three attempts 500 ms apart,
                                // retried only for UnauthorizedAccessException.
                                const int MaxOpenRetries = 3;
                                bool opened = false;
                                for (int retry = 1; retry <= MaxOpenRetries; retry++)
                                {
                                    try
                                    {
                                        serialPort.Open();
                                        opened = true;
                                        break;
                                    }
                                    catch (System.UnauthorizedAccessException ex)
                                    {
                                        logger.Warn($"[PodManager][Initialize][GetPodInfo][{portName}] Open failed (retry {retry}/{MaxOpenRetries}) : {ex.Message}");
                                        System.Threading.Thread.Sleep(500);
                                    }
                                }
                                if (!opened)
                                {
                                    logger.Error($"[PodManager][Initialize][GetPodInfo][{portName}] Cannot open port after {MaxOpenRetries} retries. Skipping...");
                                    // continue exits the using block, which disposes this port,
                                    // and moves to the next WMI entry without logging the end line
                                    // below.
                                    continue;
                                }

                                string lastMsg = serialPort.ReadExisting();
                                if (lastMsg != string.Empty && lastMsg.Length > 0)
                                {
                                    logger.Info($"[PodManager][Initialize][GetPodInfo]lastMsg:{lastMsg}");
                                }

                                var podInfos = new Dictionary<PodCommand, string>();
                                PodCommand[] podCommands = new PodCommand[]
                                {
                                    PodCommand.GetFWVersion,
                                    PodCommand.GetFWModel,
                                    PodCommand.GetMacAddr,
                                    PodCommand.GetSerialName,
                                };
                                List<bool> results = new List<bool>();
                                foreach (PodCommand pc in podCommands)
                                {
                                    var buffersend = Request.RequestToBytes(new Request((short)pc, null));
                                    serialPort.Write(buffersend, 0, buffersend.Length);
                                    DateTime dtStart = DateTime.Now;
                                    byte[] bytesRead = new byte[] { };
                                    // Two-second chunked read that ends once a poll finds nothing
                                    // new after some bytes have arrived.
                                    while ((DateTime.Now - dtStart).TotalMilliseconds <= 2000)
                                    {
                                        Thread.Sleep(16);
                                        try
                                        {
                                            if (serialPort.BytesToRead > 0)
                                            {
                                                var readBuffer = new byte[serialPort.BytesToRead];
                                                bytesRead = bytesRead.Concat(readBuffer.Take(serialPort.Read(readBuffer, 0, readBuffer.Length))).ToArray();
                                            }
                                            else if (bytesRead.Any())
                                                break;// 分段回傳值已收完
                                        }
                                        catch (System.Exception exRead)
                                        {
                                            logger.Info($"[PodManager][Initialize][GetPodInfo]exRead:{exRead.Message}\r\n{exRead.StackTrace}");
                                        }
                                    }

                                    Response response = null;
                                    if (bytesRead.Any())
                                    {
                                        response = Response.BytesToResponse(bytesRead);
                                    }
                                    if (response != null)
                                    {
                                        switch (pc)
                                        {
                                            case PodCommand.GetSerialName:
                                                podInfos.Add(pc, (string)response.Content["SerialNum"]);
                                                break;
                                            case PodCommand.GetFWModel:
                                                podInfos.Add(pc, (string)response.Content["RK_MODEL"]);
                                                break;
                                            case PodCommand.GetFWVersion:
                                                podInfos.Add(pc, (string)response.Content["RK_VERSION"]);
                                                break;
                                            case PodCommand.GetMacAddr:
                                                podInfos.Add(pc, (string)response.Content["MAC_ADDR"]);
                                                break;
                                            default:
                                                podInfos.Add(pc, response.ASCIIContent);
                                                break;
                                        }
                                        // Same rule as elsewhere: the last decimal digit of the
                                        // code must be 2.
                                        if (response.Code % 10 != 2)
                                            results.Add(false);
                                        else
                                            results.Add(true);
                                    }
                                    else
                                    {
                                        results.Add(false);
                                    }
                                }
                                // There is no stopProjection switch here: every accepted pod gets
                                // StopProjection with a 20-second window before it is added.
                                if (!results.Contains(false))
                                {
                                    Pod pod = new Pod(serialPort, podInfos[PodCommand.GetSerialName], podInfos[PodCommand.GetFWModel], podInfos[PodCommand.GetFWVersion], podInfos[PodCommand.GetMacAddr]);

                                    var buffersend = Request.RequestToBytes(new Request((short)PodCommand.StopProjection, null));
                                    serialPort.Write(buffersend, 0, buffersend.Length);
                                    DateTime dtStart = DateTime.Now;
                                    byte[] bytesRead = new byte[] { };
                                    while ((DateTime.Now - dtStart).TotalMilliseconds <= 20000)
                                    {
                                        Thread.Sleep(16);
                                        try
                                        {
                                            if (serialPort.BytesToRead > 0)
                                            {
                                                var readBuffer = new byte[serialPort.BytesToRead];
                                                bytesRead = bytesRead.Concat(readBuffer.Take(serialPort.Read(readBuffer, 0, readBuffer.Length))).ToArray();
                                            }
                                            else if (bytesRead.Any())
                                                break;// 分段回傳值已收完
                                        }
                                        catch (System.Exception exRead)
                                        {
                                            logger.Info($"[PodManager][Initialize][GetPodInfo]exRead:{exRead.Message}\r\n{exRead.StackTrace}");
                                        }
                                    }

                                    Response response = null;
                                    if (bytesRead.Any())
                                    {
                                        response = Response.BytesToResponse(bytesRead);
                                    }
                                    if (response != null)
                                        logger.Info($"{PodCommand.StopProjection}\t" + $"Result:{response.Code}\t{PodFunc.GetEnumNameFromValue(response.Code)}");
                                    // The pod is added whether or not the StopProjection reply
                                    // arrived or succeeded.
                                    Pods.Add(pod);
                                }
                                if (serialPort.IsOpen)
                                    serialPort.Close();
                            }
                        }
                        catch (UnauthorizedAccessException ex)
                        {
                            logger.Error($"[PodManeger][CheckWin32_SerialPort][{portName}]UnauthorizedAccessException:{ex.Message}\r\n{ex.StackTrace}");
                        }
                        catch (System.IO.IOException ex)
                        {
                            logger.Error($"[PodManeger][CheckWin32_SerialPort][{portName}]IOException:{ex.Message}\r\n{ex.StackTrace}");
                        }
                        catch (InvalidOperationException ex)
                        {
                            logger.Error($"[PodManeger][CheckWin32_SerialPort][{portName}]InvalidOperationException:{ex.Message}\r\n{ex.StackTrace}");
                        }
                        catch (Exception ex)
                        {
                            logger.Error($"[PodManeger][CheckWin32_SerialPort][{portName}]Exception:{ex.Message}\r\n{ex.StackTrace}");
                        }
                        logger.Info($"-----[PodManager][Initialize]{portName} End");
                    }
                }
            }
            logger.Info("----------[PodManager][Initialize]End");
        }

        public static Response GetResponse(SerialPort serialPort, Request request, int millisecondsTimeout = 2000)
        {
            // Opens the port itself, so it expects a closed port; if the port is already open,
            // Open throws and the catch closes it and returns null. The timeout is split into 20
            // steps: with 2000 ms each sleep is 100 ms, and the counter allows up to 21 polls. The
            // port is closed on both the normal and the exception path.
            logger.Info($"Start communicate with pod: {serialPort.PortName}, {request.Code}, {request.Content}");

            Response response = null;
            try
            {
                serialPort.Open();
                // Clears leftovers from earlier traffic before sending the request.
                serialPort.ReadExisting();

                var buffersend = Request.RequestToBytes(request);
                serialPort.Write(buffersend, 0, buffersend.Length);

                int millisecondsTimeoutPerSleep = 0;
                int sleepTimePer = millisecondsTimeout / 20;
                var bRead = new byte[] { };
                while (millisecondsTimeoutPerSleep <= millisecondsTimeout)
                {
                    Thread.Sleep(sleepTimePer);
                    // If the port was closed while waiting, it is reopened and drained again.
                    if (!serialPort.IsOpen)
                    {
                        serialPort.Open();
                        serialPort.ReadExisting();
                    }

                    var readBuffer = new byte[serialPort.BytesToRead];
                    // Stops once something has been collected and a poll finds no new bytes, so an
                    // empty first poll does not end the loop.
                    if (!readBuffer.Any() && bRead.Any())
                        break;// 分段回傳值已收完
                    bRead = bRead.Concat(readBuffer.Take(serialPort.Read(readBuffer, 0, readBuffer.Length))).ToArray();

                    millisecondsTimeoutPerSleep += sleepTimePer;
                }
                // If nothing arrived, bRead is empty and BytesToResponse returns null.
                response = Response.BytesToResponse(bRead);

                serialPort.Close();
            }
            catch (Exception ex)
            {
                logger.Error($"Exception communication with pod: {ex.Message}");
                serialPort.Close();
            }
            logger.Info("End communicate with pod");
            return response;
        }

        public static async Task<Response> _FastResponse(SerialPort serialPort, PodCommand requestEnum, int millisecondsTimeout = 2000, string content = "")
        {
            // Asynchronous form of FastResponse. It reads through BaseStream.ReadAsync with a
            // token that expires after the timeout, and waits 16 ms between polls with Task.Delay
            // instead of blocking a thread. It opens the port only when it is closed, drains stale
            // input only in that case, and closes the port when done.
            Request request = new Request((short)requestEnum, content);
            string sLog = $"[PodManager][FastResponse]{serialPort.PortName},{request.Code}";
            // With the default empty content nothing extra is logged, and RequestToBytes sends
            // only the two code bytes.
            if (request.Content != string.Empty)
                sLog = $"{sLog},{request.Content}";

            Response response = null;
            try
            {
                if (!serialPort.IsOpen)
                {
                    serialPort.Open();
                    var lastMsg = serialPort.ReadExisting();//取出上個要求未處理完的分段回傳值
                    if (lastMsg != string.Empty && lastMsg.Length > 0)
                    {
                        sLog = $"{sLog}\r\nReadExisting:{lastMsg}";
                    }
                }

                var buffersend = Request.RequestToBytes(request);
                serialPort.Write(buffersend, 0, buffersend.Length);

                // The token cancels a pending ReadAsync once the timeout passes. The cancelled
                // read is caught inside the loop and logged, and the time check then ends the
                // loop.
                var tokenSource = new CancellationTokenSource(millisecondsTimeout);
                CancellationToken ct = tokenSource.Token;

                DateTime dt = DateTime.Now;
                byte[] bytesRead = new byte[] { };

                using (tokenSource)
                using (var stream = serialPort.BaseStream)
                {
                    DateTime readStartTime = DateTime.Now; // 记录开始读取的时间

                    // This loop uses < where the synchronous loops use <=, so reading stops at the
                    // timeout rather than one poll after it.
                    while ((DateTime.Now - readStartTime).TotalMilliseconds < millisecondsTimeout)
                    {
                        int bytesToRead = serialPort.BytesToRead; // 获取可读的字节数

                        if (bytesToRead > 0)
                        {
                            var readBuffer = new byte[bytesToRead];

                            try
                            {
                                int bytesReadCount = await stream.ReadAsync(readBuffer, 0, readBuffer.Length, ct);
                                bytesRead = bytesRead.Concat(readBuffer.Take(bytesReadCount)).ToArray();
                            }
                            catch (Exception ex)
                            {
                                logger.Info($"An error occurred: {ex.Message}\r\n{ex.StackTrace}");
                            }
                        }
                        else if (bytesRead.Any())
                        {
                            break; // 分段回傳值已收完，退出循环，停止读取
                        }

                        await Task.Delay(16); // 短暂延迟，避免CPU过度占用
                    }
                }


                sLog = string.Format("{0} Task {1} ms", sLog, (DateTime.Now - dt).TotalMilliseconds);
                if (bytesRead.Any())
                {
                    // Text after the two code bytes, used only for the log; an empty payload gets
                    // the shorter log form.
                    var _read = Encoding.ASCII.GetString(bytesRead.Skip(2).Take(bytesRead.Length).ToArray());
                    response = Response.BytesToResponse(bytesRead);
                    if (_read == string.Empty)
                        sLog = $"{sLog}[{PodFunc.GetEnumNameFromValue(response.Code)}]({response.Code}) Task {(DateTime.Now - dt).TotalMilliseconds} ms";
                    else
                        sLog = $"{sLog}[{PodFunc.GetEnumNameFromValue(response.Code)}]({response.Code}):{_read} Task {(DateTime.Now - dt).TotalMilliseconds} ms";
                }
                else
                {
                    sLog = $"{sLog}Read nothing Task {(DateTime.Now - dt).TotalMilliseconds} ms";
                }

                serialPort.Close();
            }
            catch (Exception ex)
            {
                sLog = $"{sLog}\r\nException:{ex.Message}";
                logger.Error($"{ex.Message}\r\n{ex.StackTrace}");
                serialPort.Close();
            }
            logger.Info(sLog);

            return response;
        }

        /// <summary>
        /// 送請求給Pod，以取得回傳值
        /// </summary>
        /// <param name="serialPort"></param>
        /// <param name="requestEnum"></param>
        /// <param name="content"></param>
        /// <param name="taskTime">回傳毫秒</param>
        /// <param name="millisecondsTimeout"></param>
        /// <returns></returns>
        public static Response FastResponse(SerialPort serialPort, PodCommand requestEnum, out double taskTime, int millisecondsTimeout = 2000, string content = "", bool NeedReadCallBack = true)
        {
            // Sends one command and polls every 16 ms until the reply stops growing or the timeout
            // passes. taskTime covers the whole call, including opening the port and writing. On
            // the reading path the port is closed before returning, so consecutive calls each
            // reopen it and drain leftovers. Returns null when nothing arrived or an exception
            // occurred.
            DateTime startTime = DateTime.Now;
            Request request = new Request((short)requestEnum, content);
            string sLog = $"[PodManager][FastResponse]{serialPort.PortName},{request.Code}";
            if (request.Content != string.Empty)
                sLog = $"{sLog},{request.Content}";

            Response response = null;
            try
            {
                if (!serialPort.IsOpen)
                {
                    serialPort.Open();
                    var lastMsg = serialPort.ReadExisting();//取出上個要求未處理完的分段回傳值
                    if (lastMsg != string.Empty && lastMsg.Length > 0)
                    {
                        sLog = $"{sLog}\r\nReadExisting:{lastMsg}";
                    }
                }

                var buffersend = Request.RequestToBytes(request);
                serialPort.Write(buffersend, 0, buffersend.Length);
                // With NeedReadCallBack false, only bytes already pending right after Write are
                // read, with no waiting, so response stays null unless something was already
                // buffered. This branch returns without closing the port, which stays open for the
                // next call.
                if (!NeedReadCallBack)
                {
                    //不需要讀回傳值
                    try
                    {
                        byte[] readBuffer = new byte[serialPort.BytesToRead];
                        serialPort.Read(readBuffer, 0, readBuffer.Length);
                        if (readBuffer.Any())
                        {
                            var _read = Encoding.ASCII.GetString(readBuffer.Skip(2).Take(readBuffer.Length).ToArray());
                            response = Response.BytesToResponse(readBuffer);
                            sLog = $"{sLog}\r\n[{PodFunc.GetEnumNameFromValue(response.Code)}]({response.Code}):{_read}";
                        }
                    }
                    catch (Exception ex)
                    {
                        sLog = $"{sLog}\r\nException:{ex.Message}";
                        logger.Error($"{ex.Message}\r\n{ex.StackTrace}");
                    }
                    logger.Info(sLog);
                    taskTime = (DateTime.Now - startTime).TotalMilliseconds;
                    return response;
                }

                DateTime dt = DateTime.Now;
                byte[] bytesRead = new byte[] { };
                while ((DateTime.Now - dt).TotalMilliseconds <= millisecondsTimeout)
                {
                    Thread.Sleep(16);
                    try
                    {
                        // If the port was closed during the wait, it is reopened and drained; any
                        // bytes drained there are not part of this reply.
                        if (!serialPort.IsOpen)
                        {
                            serialPort.Open();
                            serialPort.ReadExisting();// 清除殘餘
                        }
                        var readBuffer = new byte[serialPort.BytesToRead];
                        // BytesToRead sets the buffer size, so an empty buffer after data has
                        // arrived means the reply is complete.
                        if (!readBuffer.Any() && bytesRead.Any())
                            break;// 分段回傳值已收完
                        bytesRead = bytesRead.Concat(readBuffer.Take(serialPort.Read(readBuffer, 0, readBuffer.Length))).ToArray();
                    }
                    catch (Exception ex)
                    {
                        sLog = $"{sLog}\r\nException:{ex.Message}";
                        logger.Error($"{ex.Message}\r\n{ex.StackTrace}");
                    }
                }
                sLog = string.Format("{0} Task {1} ms", sLog, (DateTime.Now - dt).TotalMilliseconds);
                if (bytesRead.Any())
                {
                    var _read = Encoding.ASCII.GetString(bytesRead.Skip(2).Take(bytesRead.Length).ToArray());
                    response = Response.BytesToResponse(bytesRead);
                    if (_read == string.Empty)
                        sLog = $"{sLog}[{PodFunc.GetEnumNameFromValue(response.Code)}]({response.Code}) Task {(DateTime.Now - dt).TotalMilliseconds} ms";
                    else
                        sLog = $"{sLog}[{PodFunc.GetEnumNameFromValue(response.Code)}]({response.Code}):{_read} Task {(DateTime.Now - dt).TotalMilliseconds} ms";
                }
                else
                {
                    sLog = $"{sLog}Read nothing Task {(DateTime.Now - dt).TotalMilliseconds} ms";
                }
                serialPort.Close();
            }
            catch (Exception ex)
            {
                sLog = $"{sLog}\r\nException:{ex.Message}";
                logger.Error($"{ex.Message}\r\n{ex.StackTrace}");
                serialPort.Close();
            }
            logger.Info(sLog);
            // taskTime is set on both exits, as an out parameter requires, and is measured from
            // the start of the call rather than from the write.
            taskTime = (DateTime.Now - startTime).TotalMilliseconds;

            return response;
        }
    }
}
