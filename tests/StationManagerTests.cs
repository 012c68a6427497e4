/*
 * Checks StationManager: fetching a station over HTTP with the expected headers, the results of
 * failed or unreachable fetches, manual entry, and the mapping between Wi-Fi security names and
 * indexes.
 */
using System.Net;
using System.Text;
using windows_podutility.Classes;
using Xunit;

namespace windows_podutility.Tests
{
    public class StationManagerTests
    {
        [Fact]
        public void GetResponse_SendsTheHeaders_AndFillsTheStationOnSuccess()
        {
            // Manual mode is set first, so the later IsManual assertion shows that a successful
            // fetch clears it.
            StationManager.ManualInput("127.0.0.1", "Manual", "pwd", "none");
            using var server = new LocalHttpServer(request => (200, Encoding.UTF8.GetBytes(
                "{\"IsSuccess\": true, \"Data\": {\"essid\": \"Office\", \"psk\": \"secret\", \"target_addr\": \"127.0.0.1\", \"wifisec\": \"wpa2psk/aes\"}}")));

            var response = StationManager.GetResponse(server.Url, "api/station");

            Assert.True(response.IsSuccess);
            // The client is expected to send these two headers on every fetch.
            Assert.Equal("<API_KEY>", server.LastHeaders["X-API-KEY"]);
            Assert.Equal("application/json", server.LastHeaders["accept"]);
            Assert.Equal("Office", StationManager.Stations[0].essid);
            Assert.Equal("secret", StationManager.Stations[0].psk);
            Assert.Equal("wpa2psk/aes", StationManager.Stations[0].wifisec);
            Assert.False(StationManager.IsManual);
            // The certificate validation callback is expected to be unset once the call returns.
            Assert.Null(ServicePointManager.ServerCertificateValidationCallback);
        }

        [Fact]
        public void GetResponse_LeavesNoStation_OnFailureOrWithNothingListening()
        {
            using var server = new LocalHttpServer(request => (200, Encoding.UTF8.GetBytes("{\"IsSuccess\": false, \"ErrorCode\": \"E1\"}")));

            // A body with IsSuccess false still comes back, carrying its ErrorCode, while Stations
            // stays null.
            Assert.Equal("E1", StationManager.GetResponse(server.Url, "api/station").ErrorCode);
            Assert.Null(StationManager.Stations);

            // FreePort returns a port with no listener, so the connection fails and GetResponse is
            // expected to return null.
            Assert.Null(StationManager.GetResponse($"http://127.0.0.1:{LocalHttpServer.FreePort()}/", "api/station"));
            Assert.Null(StationManager.Stations);
        }

        [Fact]
        public void ManualInput_FillsTheStation()
        {
            StationManager.ManualInput("127.0.0.1", "Lab", "pwd", "wpa3mix");

            Assert.True(StationManager.IsManual);
            var station = Assert.Single(StationManager.Stations);
            Assert.Equal(("127.0.0.1", "Lab", "pwd", "wpa3mix"), (station.target_addr, station.essid, station.psk, station.wifisec));
        }

        [Theory]
        [InlineData(0, "none")]
        [InlineData(1, "wpa2psk/aes")]
        [InlineData(2, "wpa3sae/aes")]
        [InlineData(3, "wpa3mix")]
        public void WifiSecurity_MapsIndexAndNameBothWays(int index, string wifisec)
        {
            Assert.Equal(wifisec, StationManager.GetWifiSecFromIndex(index));
            // The names are upper-cased before the lookup, so the reverse mapping must ignore
            // case.
            Assert.Equal(index, StationManager.GetSecurityIndexFromWifisec(wifisec.ToUpper()));
        }

        [Fact]
        public void WifiSecurity_UnknownMapsToNone()
        {
            // Index 7 is outside 0–3 and "wep" is not in the table; both fall back to "none" and
            // 0.
            Assert.Equal("none", StationManager.GetWifiSecFromIndex(7));
            Assert.Equal(0, StationManager.GetSecurityIndexFromWifisec("wep"));
        }
    }
}
