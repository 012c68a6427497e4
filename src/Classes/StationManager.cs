/*
 * Gets a station's Wi-Fi settings either from its HTTP API or from values the user types in, and
 * keeps them as a one-element static Stations list. IsManual records which of the two sources
 * filled the list. GetResponse parses the reply envelope and then parses its Data payload as a
 * single Station; ManualInput builds the same record from the user's fields. The two index
 * converters map between a zero-based selection index and the wifisec strings in the same order,
 * so every known value round-trips through both.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json;
using NLog;

namespace windows_podutility.Classes
{
    public class StationManager
    {
        #region Variable

        /// <summary>
        /// The logger
        /// </summary>
        private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Gets a value indicating whether this instance is manual.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is manual; otherwise, <c>false</c>.
        /// </value>
        public static bool IsManual { get; private set; } = false;

        /// <summary>
        /// Gets the stations.
        /// </summary>
        /// <value>
        /// The stations.
        /// </value>
        public static List<Station> Stations { get; private set; }

        #endregion Variable

        #region Function

        /// <summary>
        /// The ip argument becomes the base address, so it must be an absolute URI with a scheme,
        /// and api is resolved against it. On any failure the method returns null, and Stations is
        /// left null.
        /// </summary>
        public static Response GetResponse(string ip, string api, long millisecondsTimeout = 5000)
        {
            logger.Info("Start communicate with station: " + ip + ", " + api);
            Response response = null;
            using (var httpClient = new HttpClient(new HttpClientHandler { ServerCertificateCustomValidationCallback = (sender, certificate, chain, sslPolicyErrors) => true }))
            {
                try
                {
                    httpClient.BaseAddress = new Uri(ip);
                    httpClient.Timeout = TimeSpan.FromMilliseconds(millisecondsTimeout);
                    httpClient.DefaultRequestHeaders.Add("accept", "application/json");
                    httpClient.DefaultRequestHeaders.Add("X-API-KEY", "<API_KEY>");
                    // Blocks on the task results, then parses the body into the Response envelope.
                    // A body that is not JSON throws, and that exception is caught below.
                    response = JsonConvert.DeserializeObject<Response>(httpClient.GetAsync(api).Result.Content.ReadAsStringAsync().Result);
                }
                catch (Exception ex)
                {
                    logger.Error("Exception communication with station: " + ex.Message);
                }
            }
            // Reset on every call so that the settings from an earlier request do not survive a
            // failed one.
            Stations = null;
            if (response != null && response.IsSuccess)
            {
                // Data is deserialized as an untyped JSON token, so it is turned back into JSON
                // text and parsed again as one Station. The list therefore always holds exactly
                // one entry.
                Stations = new List<Station>() { JsonConvert.DeserializeObject<Station>(response.Data.ToString()) };
            }
            // Set to false even when the request failed, marking the list as not coming from user
            // input.
            IsManual = false;
            logger.Info("Response: " + (response?.IsSuccess.ToString() ?? "null"));
            logger.Info("End communicate with station");
            return response;
        }

        /// <summary>
        /// Replaces any station list from GetResponse with a single record. Only the address, SSID,
        /// key and security mode are filled, and the other fields stay null.
        /// </summary>
        public static void ManualInput(string ip, string ssid, string pwd, string wifisec)
        {
            Stations = new List<Station>();
            Stations.Add(new Station());
            Stations[0].target_addr = ip;
            Stations[0].essid = ssid;
            Stations[0].psk = pwd;
            Stations[0].wifisec = wifisec;
            IsManual = true;
        }

        /// <summary>
        /// Index 0 to 3 selects the security mode in the same order that
        /// GetSecurityIndexFromWifisec uses. Any other value, for example -1, falls back to "none".
        /// </summary>
        public static string GetWifiSecFromIndex(int selectedIndex)
        {
            switch (selectedIndex)
            {
                case 0:
                    return "none";

                case 1:
                    return "wpa2psk/aes";

                case 2:
                    return "wpa3sae/aes";

                case 3:
                    return "wpa3mix";

                default:
                    return "none";
            }
        }

        public static int GetSecurityIndexFromWifisec(string wifisec)
        {
            // Lowercasing makes the match case-insensitive, so "WPA3MIX" gives 3. A null or
            // unknown string gives 0, the same index as "none".
            switch (wifisec?.ToLower())
            {
                case "none":
                    return 0;

                case "wpa2psk/aes":
                    return 1;

                case "wpa3sae/aes":
                    return 2;

                case "wpa3mix":
                    return 3;

                default:
                    return 0;
            }
        }

        #endregion Function

        #region Class

        /// <summary>
        /// Reply envelope common to the station API. Data stays untyped because its shape depends
        /// on the endpoint.
        /// </summary>
        public class Response
        {
            public object Data { get; set; }
            public string ErrorCode { get; set; }
            public string ErrorMsg { get; set; }
            public bool IsSuccess { get; set; }
            public string Model { get; set; }
            public bool RebootRequired { get; set; }
        }

        /// <summary>
        /// The snake_case property names match the keys in the station's JSON, which Newtonsoft
        /// uses to fill them.
        /// </summary>
        public class Station
        {
            public string eap_id { get; set; }
            public string eap_method { get; set; }
            public string eap_pwd { get; set; }
            public string essid { get; set; }
            public string phase2_method { get; set; }
            public string psk { get; set; }
            public string target_addr { get; set; }
            public string wep_key { get; set; }
            public string wifisec { get; set; }
            public string auto_present { get; set; }
        }

        #endregion Class
    }
}
