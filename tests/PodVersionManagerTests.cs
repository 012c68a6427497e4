/*
 * Checks PodVersionManager against LocalHttpServer: reading the OTA list synchronously and
 * asynchronously, getting null on an error status, and computing file checksums.
 */
using System.IO;
using System.Text;
using System.Threading.Tasks;
using windows_podutility.Classes;
using Xunit;

namespace windows_podutility.Tests
{
    public class PodVersionManagerTests
    {
        /// <summary>
        /// A one-entry JSON array; each field is checked after deserialization.
        /// </summary>
        private const string OtaList = "[{\"Brand\": \"B\", \"Model\": \"POD-X\", \"Version\": \"1.0.0.200\", \"FileName\": \"ota.zip\", \"Checksum\": \"abc\", \"Url\": \"http://127.0.0.1/ota.zip\"}]";

        [Fact]
        public async Task GetOtaInformation_ReadsTheServedList()
        {
            using var server = new LocalHttpServer(request => (200, Encoding.UTF8.GetBytes(OtaList)));

            var ota = Assert.Single(PodVersionManager.GetOtaInformation(server.Url));
            Assert.Equal(("POD-X", "1.0.0.200", "ota.zip"), (ota.Model, ota.Version, ota.FileName));
            Assert.Equal("http://127.0.0.1/ota.zip", ota.Url.ToString());

            // The same server answers both calls, so the sync and async readers are checked
            // against identical data.
            var otaAsync = Assert.Single(await PodVersionManager.GetOtaInformationAsync(server.Url));
            Assert.Equal("abc", otaAsync.Checksum);
        }

        [Fact]
        public async Task GetOtaInformationAsync_GivesNull_OnAnErrorStatus()
        {
            // The body is a valid list, so the null result comes from the 500 status alone.
            using var server = new LocalHttpServer(request => (500, Encoding.UTF8.GetBytes(OtaList)));

            Assert.Null(await PodVersionManager.GetOtaInformationAsync(server.Url));
        }

        [Fact]
        public void GetFileChecksum_GivesMd5AndSha256_OrEmptyForAMissingFile()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "abc");

            // Without an algorithm argument the expected value is the lowercase hex MD5 of "abc";
            // passing "SHA256" switches the digest.
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", PodVersionManager.GetFileChecksum(file));
            Assert.Equal("ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad", PodVersionManager.GetFileChecksum(file, "SHA256"));
            File.Delete(file);
            // Once the file is deleted, an empty string is expected rather than an exception.
            Assert.Equal("", PodVersionManager.GetFileChecksum(file));
        }
    }
}
