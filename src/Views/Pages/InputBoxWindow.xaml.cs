/*
 * Lets the user write a new serial number to the first connected pod and then checks that the
 * change took effect. The left button passes the entered text to a BackgroundWorker. Its DoWork
 * sends the set command and, on success, reboots the pod, then up to 20 times waits for the
 * device's COM port to return and reads the serial number back until it matches. Progress events
 * update a percentage slogan. The completion handler refreshes pod info, sets IsOKPressed and
 * closes the window after a delay. CurPod is re-read from PodManager.Pods[0] on every access, so
 * it follows the device across the reboot.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Newtonsoft.Json;
using windows_podutility.Classes;

namespace windows_podutility.Views.Pages
{
    /// <summary>
    /// InputBoxWindow.xaml 的互動邏輯
    /// </summary>
    public partial class InputBoxWindow : Window
    {
        static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Returns the first pod only when its Version is non-empty, otherwise null. When the list
        /// is null or empty, it starts a rescan of the distinct system port names but still returns
        /// null for this access, so only a later read can see the rescanned pod.
        /// </summary>
        public Pod CurPod
        {
            get
            {
                if (PodManager.Pods == null || PodManager.Pods.Any() == false)
                {
                    logger.Info("There is no Pod plug in");
                    PodManager.GetPodsInfo(SerialPort.GetPortNames().Distinct().ToList(), true);
                    return null;
                }
                var pod = PodManager.Pods[0];
                // Any exception while reading the first pod is logged and turned into a null
                // result, so callers only ever need to handle null.
                try
                {
                    if (string.IsNullOrEmpty(pod.Version) == false)
                    {
                        return pod;
                    }
                    logger.Info($"{pod.SerialPort}:version is empty");
                    return null;
                }
                catch(Exception exc)
                {
                    logger.Error($"PodManager.Pods[0] exception:{exc.Message}");
                    return null;
                }
            }
        }

        /// <summary>
        /// Becomes true only in the completion handler after the refreshed pod info confirms the
        /// update, so the caller can read it after the window closes.
        /// </summary>
        public bool IsOKPressed { get; set; }
        public string SN { get; set; } = "";

        /// <summary> Page Assistant Declarations </summary>
        public string originSN { get; set; } = "";

        /// <summary>
        /// The incoming serial number is kept as originSN and shown in the text control, and the
        /// title comes from the application's resource dictionary.
        /// </summary>
        public InputBoxWindow(string sn)
        {
            InitializeComponent();
            originSN = sn;
            InputBoxWindowPage_Ini();

            Title = Application.Current.Resources["PodUpdateSerialNumberItemTextBlockControlTitleText"] as string;
        }

        public void InputBoxWindowPage_Ini()
        {
            podInputBoxItemTextBlockControl.InformationText = originSN;
        }

        private void podInputBoxItemButtonControlLeft_ButtonClick(object sender, RoutedEventArgs e)
        {
            IsOKPressed = false;
            // Disabling the button stops a second worker from starting; only the completion
            // handler enables it again.
            podInputBoxItemButtonControlLeft.ButtonIsEnabled = false;
            SetSerialNumberAsync(podInputBoxItemTextBlockControl.InformationText);
        }

        /// <summary> Update </summary>
        private void SetSerialNumberAsync(string targetSN)
        {
            logger.Info("----------SetSerialNumberAsync----------Start");            
            // A new worker is created for each run and disposed in its completion handler.
            // Progress is reported but cancellation is not supported, and the handlers are
            // attached before RunWorkerAsync so no event is missed.
            BackgroundWorker backgroundWorker = new BackgroundWorker
            {
                WorkerSupportsCancellation = false,
                WorkerReportsProgress = true
            };
            backgroundWorker.DoWork += SetSerialNumberWorker_DoWork;
            backgroundWorker.ProgressChanged += SetSerialNumberWorker_ProgressChanged;
            backgroundWorker.RunWorkerCompleted += SetSerialNumberWorker_RunWorkerCompleted;
            backgroundWorker.RunWorkerAsync(targetSN);
        }
        /// <summary>
        /// Runs on a worker thread, so every UI change goes through Dispatcher.Invoke. A non-null
        /// e.Result marks success. Every failure path sets e.Cancel so the completion handler sees
        /// Cancelled. If CurPod is null here, the property access throws and the exception reaches
        /// the completion handler as e.Error.
        /// </summary>
        private void SetSerialNumberWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            string targetSN = (string)e.Argument;
            logger.Info("Old SN " + CurPod.SerialNumber);
            logger.Info("Target SN " + targetSN);

            // JsonConvert.ToString quotes and escapes the value. For example, ABC"1 becomes
            // "ABC\"1", which gives the payload #{"SerialNum": "ABC\"1"}.
            var payload = "#{\"SerialNum\": " + JsonConvert.ToString(targetSN) + "}";
            logger.Info($"Send {PodCommand.SetSerialName}\tCMD:{payload}");

            double taskMs;
            // The 2000 ms timeout bounds the wait for a reply, taskMs receives the measured
            // duration, and a null response means no reply came.
            var response = PodManager.FastResponse(CurPod.SerialPort, PodCommand.SetSerialName, out taskMs, 2000, payload);
            
            if (response != null)
            {
                logger.Info($"{PodCommand.SetSerialName}\tTask:({taskMs})ms\tResult:{response.Code},{PodFunc.GetEnumNameFromValue(response.Code)}");
                // Only the success code leads to the reboot-and-verify path; the fail code and
                // every other value are handled as failure.
                switch (PodFunc.GetEnumValueFromInt(response.Code))
                {
                    case PodCommand.SetSerialName_Success:
                        // If the pod info cannot be refreshed, the reboot is skipped and the
                        // failure branch below runs.
                        if (PodManager.UpdatePodInfo(CurPod.SerialPort) == true)
                        {
                            podInputBoxItemTextBlockControl.Dispatcher.Invoke(() =>
                            {
                                podInputBoxItemTextBlockControl.SloganText = Application.Current.Resources["InputBoxWindowChangeSerialNumber_Processing"] as string;
                                podInputBoxItemTextBlockControl.IsSucceeded = true;
                            });

                            // The reboot reply is only logged; a null reply or any code still goes
                            // on to the polling loop.
                            response = PodManager.FastResponse(CurPod.SerialPort, PodCommand.Reboot, out taskMs, 2000,"");
                            if (response == null)
                            {
                                logger.Info($"{PodCommand.Reboot}\tTask:({taskMs})ms\tResult:null,null");
                            }
                            else
                            {
                                logger.Info($"{PodCommand.Reboot}\tTask:({taskMs})ms\tResult:{response.Code},{PodFunc.GetEnumNameFromValue(response.Code)}");
                            }
                            // Each of up to 20 attempts waits up to 20 s for the port, reads the
                            // serial number, reports progress i and then sleeps 2 s. A match
                            // breaks out early and skips that attempt's progress report and sleep.
                            for (var i = 1; i <= 20; i++)
                            {
                                try
                                {
                                    // The loop goes ahead whether this returns true or false. A
                                    // pod that is not back yet shows up as a null reply or an
                                    // exception caught below.
                                    WaitForPodReady(20000, 1000);
                                    logger.Info("[InputBoxWindow][WaitForPodReady] END");

                                    response = PodManager.FastResponse(CurPod.SerialPort, PodCommand.GetSerialName, out taskMs, 2000, "");
                                    if (response == null)
                                    {
                                        logger.Info($"[{i}]{PodCommand.GetSerialName}\tTask:({taskMs})ms\tResult:null,null\r\nSN:null,null");
                                    }
                                    else
                                    {
                                        logger.Info($"[{i}]{PodCommand.GetSerialName}\tTask:({taskMs})ms\tResult:{response.Code},{PodFunc.GetEnumNameFromValue(response.Code)}\r\nSN:{response.ASCIIContent},{(string)response.Content["SerialNum"]}");
                                        // The comparison is exact and case-sensitive against the
                                        // value the user entered.
                                        if ((string)response.Content["SerialNum"] == targetSN)
                                        {                                            
                                            podInputBoxItemTextBlockControl.Dispatcher.Invoke(() =>
                                            {
                                                podInputBoxItemTextBlockControl.SloganText = Application.Current.Resources["InputBoxWindowChangeSerialNumber_Success"] as string;
                                            });
                                            // Keeps the success message on screen for 2 s before
                                            // the worker finishes.
                                            Thread.Sleep(2000);
                                            e.Result = (string)response.Content["SerialNum"];
                                            break;
                                        }                                        
                                    }
                                }
                                catch (Exception exc)
                                {
                                    // An exception in one attempt is logged at both levels and the
                                    // loop moves on to the next attempt.
                                    logger.Info($"[{i}]{exc.Message}");
                                    logger.Error($"[{i}]{exc.Message}\r\n{exc.StackTrace}");
                                }
                                (sender as BackgroundWorker).ReportProgress(i);
                                Thread.Sleep(2000);
                            }
                            // A null result after all attempts means the read-back never matched,
                            // so the run is marked as failed.
                            if (e.Result == null)
                            {
                                podInputBoxItemTextBlockControl.Dispatcher.Invoke(() =>
                                {
                                    podInputBoxItemTextBlockControl.SloganText = Application.Current.Resources["InputBoxWindowChangeSerialNumber_Fail"] as string;
                                    podInputBoxItemTextBlockControl.IsSucceeded = false;
                                });
                                e.Cancel = true;
                            }
                            break;
                        }
                        else
                        {
                            podInputBoxItemTextBlockControl.Dispatcher.Invoke(() =>
                            {
                                podInputBoxItemTextBlockControl.SloganText = Application.Current.Resources["InputBoxWindowChangeSerialNumber_Fail"] as string;
                                podInputBoxItemTextBlockControl.IsSucceeded = false;
                            });
                            e.Cancel = true;
                        } 
                        break;
                    case PodCommand.SetSerialName_Fail:
                    default:
                        podInputBoxItemTextBlockControl.Dispatcher.Invoke(() =>
                        {
                            podInputBoxItemTextBlockControl.SloganText = Application.Current.Resources["InputBoxWindowChangeSerialNumber_Fail"] as string;
                            podInputBoxItemTextBlockControl.IsSucceeded = false;
                        });
                        e.Cancel = true;
                        break;
                }
            }
            else
            {
                // No reply to the set command at all is treated the same as a fail code.
                logger.Info($"{PodCommand.SetADB}\tTask:({taskMs})ms\tNo response");
                podInputBoxItemTextBlockControl.Dispatcher.Invoke(() =>
                {
                    podInputBoxItemTextBlockControl.SloganText = Application.Current.Resources["InputBoxWindowChangeSerialNumber_Fail"] as string;
                    podInputBoxItemTextBlockControl.IsSucceeded = false;
                });
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Polls until timeoutMs elapses. Each pass collects the ports that CheckComport reports
        /// for the three ID pairs, removes duplicates and refreshes pod info for them. It returns
        /// true once CurPod has a serial port whose name is in the system port list, and false on
        /// timeout.
        /// </summary>
        private bool WaitForPodReady(int timeoutMs = 10000, int pollIntervalMs = 500)
        {
            var sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < timeoutMs)
            {
                logger.Info($"[InputBoxWindow][WaitForPodReady] try sec: {sw.ElapsedMilliseconds}");
                var comPorts = new[] { new[] { "2207", "0019" }, new[] { "2207", "0011" }, new[] { "2207", "00FF" } }
                    .SelectMany(vp =>
                    {
                        // A false result from CheckComport adds no ports, so the other pairs are
                        // still checked.
                        return PodManager.CheckComport(vp[0], vp[1],out List<string> ports)? ports: new List<string>();
                    })
                    .Distinct().ToList();

                // Step 1: 有 COM port 出現
                if (comPorts.Any())
                {
                    PodManager.GetPodsInfo(comPorts, false);
                    if (PodManager.Pods != null && PodManager.Pods.Any() == true)
                    {
                        // Step 2: COM port 已可開啟
                        if (CurPod?.SerialPort != null && SerialPort.GetPortNames().Contains(CurPod.SerialPort.PortName))
                        {
                            return true;
                        }
                    }                    
                }

                // Sleeps only when this pass did not return, so one pass happens every
                // pollIntervalMs plus the time the scan takes.
                Thread.Sleep(pollIntervalMs);
            }

            return false;
        }

        /// <summary>
        /// ProgressPercentage is the attempt number 1 to 20, and multiplying by 5 maps it to 5 to
        /// 100. For example, attempt 7 shows [35/100%].
        /// </summary>
        private void SetSerialNumberWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            podInputBoxItemTextBlockControl.Dispatcher.Invoke(() =>
            {
                podInputBoxItemTextBlockControl.SloganText = $"[{e.ProgressPercentage * 5}/100%]{Application.Current.Resources["InputBoxWindowChangeSerialNumber_Processing"] as string}";
            });
        }

        /// <summary>
        /// Raised back on the thread that started the worker. When DoWork set e.Cancel, neither
        /// branch runs and the fail slogan set by DoWork stays on screen.
        /// </summary>
        private async void SetSerialNumberWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            (sender as BackgroundWorker).Dispose();
            podInputBoxItemButtonControlLeft.ButtonIsEnabled = true;

            podInputBoxItemButtonControlLeft.Dispatcher.Invoke(() =>
            {
                podInputBoxItemButtonControlLeft.ButtonIsEnabled = true;
            });

            // Error is set only when DoWork threw, for example on a CurPod read while no pod is
            // available.
            if (e.Error != null)
            {
                logger.Error($"SetSerialNumber error: {e.Error.Message}");
                podInputBoxItemTextBlockControl.Dispatcher.Invoke(() =>
                {
                    podInputBoxItemTextBlockControl.SloganText = Application.Current.Resources["InputBoxWindowChangeSerialNumber_Fail"] as string;
                    podInputBoxItemTextBlockControl.IsSucceeded = false;
                });
            }
            else if (e.Cancelled == false)
            {
                // CurPod is evaluated again here, so a pod whose list is empty or whose version is
                // blank after the reboot counts as failure.
                if (CurPod == null)
                {
                    podInputBoxItemTextBlockControl.Dispatcher.Invoke(() =>
                    {
                        podInputBoxItemTextBlockControl.SloganText = Application.Current.Resources["InputBoxWindowChangeSerialNumber_Fail"] as string;
                        podInputBoxItemTextBlockControl.IsSucceeded = false;
                    });
                }
                else
                {
                    if (PodManager.UpdatePodInfo(CurPod.SerialPort) == true)
                    {
                        podInputBoxItemTextBlockControl.Dispatcher.Invoke(() =>
                        {
                            podInputBoxItemTextBlockControl.SloganText = Application.Current.Resources["InputBoxWindowChangeSerialNumber_Success"] as string;
                            podInputBoxItemTextBlockControl.IsSucceeded = true;
                        });
                        IsOKPressed = true;
                        // The await keeps the UI responsive while the success message shows, and
                        // the window closes 3 s later.
                        await Task.Delay(3000);
                        Close();
                    }
                    else
                    {
                        podInputBoxItemTextBlockControl.Dispatcher.Invoke(() =>
                        {
                            podInputBoxItemTextBlockControl.SloganText = Application.Current.Resources["InputBoxWindowChangeSerialNumber_Fail"] as string;
                            podInputBoxItemTextBlockControl.IsSucceeded = false;
                        });
                    }
                }
            }
            logger.Info("----------ADBResponseAsync----------Done");
        }

        /// <summary>
        /// Restores SN to the value passed in and closes without sending anything to the pod;
        /// IsOKPressed keeps whatever value it had.
        /// </summary>
        private void podInputBoxItemButtonControlRight_ButtonClick(object sender, RoutedEventArgs e)
        {
            SN = originSN;
            Close();
        }
    }
}
