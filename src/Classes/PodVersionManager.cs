/*
 * Downloads a JSON array of update descriptors from a URI, parses it into PodAwsS3Ota records, and
 * caches the latest result in the static PodAwsS3Otas property. It also hashes local files into
 * lowercase hex strings. Both fetch methods clear the cached list before they send the request, so
 * after a failed call both the property and the return value are null rather than an older list.
 * The synchronous and async fetchers share that property, so whichever finishes last decides its
 * value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Newtonsoft.Json;
using NLog;

namespace windows_podutility.Classes
{
    public class PodVersionManager
    {
        #region Variable

        /// <summary>
        /// The logger
        /// </summary>
        private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Gets or sets the pod aws3 otas.
        /// </summary>
        /// <value>
        /// The pod aws3 otas.
        /// </value>
        public static List<PodAwsS3Ota> PodAwsS3Otas { get; set; }

        #endregion Variable

        #region Function

        /// <summary>
        /// Hashes the whole file and returns the digest as lowercase hex with no separators; MD5
        /// gives 32 characters. A missing file returns an empty string, and so does any exception,
        /// including one from an algorithm name the platform cannot resolve. Callers must therefore
        /// treat an empty string as meaning no checksum.
        /// </summary>
        public static string GetFileChecksum(string filePath, string hashAlgorithmName = "MD5")
        {
            logger.Info("Start get file checksum: " + filePath + ", " + hashAlgorithmName);
            string checksum = string.Empty;
            if (File.Exists(filePath))
            {
                try
                {
                    using (var hashAlgorithm = HashAlgorithm.Create(hashAlgorithmName))
                    using (var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                    {
                        // BitConverter.ToString turns the bytes 0xAB 0x01 into "AB-01", and the
                        // Replace and ToLower calls turn that into "ab01".
                        checksum = BitConverter.ToString(hashAlgorithm.ComputeHash(fs)).Replace("-", string.Empty).ToLower();
                    }
                }
                catch (Exception ex)
                {
                    logger.Error("Exception get file checksum: " + ex.Message);
                }
            }
            logger.Info("Checksum: " + checksum);
            logger.Info("End get file checksum");
            return checksum;
        }

        /// <summary>
        /// Blocks on the task results, so it runs synchronously on the calling thread. Any
        /// exception is caught and logged, and the method returns null; a timeout arrives wrapped
        /// in an AggregateException.
        /// </summary>
        public static List<PodAwsS3Ota> GetOtaInformation(string uri, long millisecondsTimeout = 5000)
        {
            logger.Info("Start get pod aws s3 ota information: " + uri);
            string response = null;
            // Cleared first so that a failed request leaves null rather than the previous list.
            PodAwsS3Otas = null;
            using (var httpClient = new HttpClient())
            {
                try
                {
                    // HttpClient only accepts a Timeout change before its first request, so this
                    // must come before GetAsync; the default 5000 gives five seconds.
                    httpClient.Timeout = TimeSpan.FromMilliseconds(millisecondsTimeout);
                    response = httpClient.GetAsync(uri).Result.Content.ReadAsStringAsync().Result;
                    PodAwsS3Otas = JsonConvert.DeserializeObject<List<PodAwsS3Ota>>(response);
                }
                catch (Exception ex)
                {
                    logger.Error("Exception got pod aws s3 ota information: " + ex.Message);
                }
            }
            // Carriage returns, newlines and spaces are removed so the whole JSON fits on one log
            // line. The returned list is unaffected, and a null body logs just the prefix.
            logger.Info("Response: " + response?.Replace("\r", string.Empty)?.Replace("\n", string.Empty)?.Replace(" ", string.Empty));
            logger.Info("End get pod aws s3 ota information");
            return PodAwsS3Otas;
        }

        /// <summary>
        /// Works like GetOtaInformation, but a non-success status throws from
        /// EnsureSuccessStatusCode and is caught, so the method returns null. Only network, timeout
        /// and JSON exceptions are caught; any other exception type propagates to the awaiting
        /// caller.
        /// </summary>
        public static async Task<List<PodAwsS3Ota>> GetOtaInformationAsync(string uri, long millisecondsTimeout = 5000)
        {
            logger.Info("Start get pod aws s3 ota information: " + uri);
            string result = null;
            PodAwsS3Otas = null;
            using (var httpClient = new HttpClient())
            {
                try
                {
                    httpClient.Timeout = TimeSpan.FromMilliseconds(millisecondsTimeout);
                    var response = await httpClient.GetAsync(uri);
                    response.EnsureSuccessStatusCode();
                    result = await response.Content.ReadAsStringAsync();

                    // A blank body skips parsing, so the method returns null instead of an empty
                    // list.
                    if (!string.IsNullOrWhiteSpace(result))
                    {
                        PodAwsS3Otas = JsonConvert.DeserializeObject<List<PodAwsS3Ota>>(result);
                    }
                }
                catch (Exception ex) when (ex is HttpRequestException || ex is TaskCanceledException || ex is JsonException)
                {
                    // Handle exceptions: HttpRequestException (network errors), TaskCanceledException (timeouts), and JsonException (deserialization errors)
                    logger.Error("Error occurred: " + ex.Message);
                }
            }
            logger.Info("Response: " + result?.Replace("\r", string.Empty)?.Replace("\n", string.Empty)?.Replace(" ", string.Empty));
            logger.Info("End get pod aws s3 ota information");
            return PodAwsS3Otas;
        }

        #endregion Function

        #region Class

        /// <summary>
        /// One element of the downloaded JSON array. Newtonsoft matches JSON keys to these property
        /// names without regard to case, and it parses Url into a Uri.
        /// </summary>
        public class PodAwsS3Ota
        {
            public string Brand { get; set; }
            public string BuildNumber { get; set; }
            public string Checksum { get; set; }
            public string FileName { get; set; }
            public string Model { get; set; }
            public string Os { get; set; }
            public Uri Url { get; set; }
            public string Version { get; set; }
        }

        #endregion Class
    }
}
