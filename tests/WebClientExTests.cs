/*
 * Checks that WebClientEx sends an HTTP Range header only after AddRange, and that the body it
 * downloads is that byte slice.
 */
using System.Linq;
using System.Text;
using windows_podutility.Views.Pages;
using Xunit;

namespace windows_podutility.Tests
{
    public class WebClientExTests
    {
        private static readonly byte[] File = Encoding.ASCII.GetBytes("0123456789");

        /// <summary>
        /// Parses "bytes=a-b" as an inclusive range. For bytes=2-5 the slice is File[2..6], which
        /// is "2345", sent with status 206. With no header, the whole file is sent with 200.
        /// </summary>
        private static LocalHttpServer RangeServer() => new LocalHttpServer(request =>
        {
            var range = request.Headers["Range"];
            if (range == null)
                return (200, File);
            var bounds = range.Substring("bytes=".Length).Split('-').Select(int.Parse).ToArray();
            return (206, File[bounds[0]..(bounds[1] + 1)]);
        });

        [Fact]
        public void AddRange_DownloadsTheRequestedBytes()
        {
            using var server = RangeServer();
            using var client = new WebClientEx();
            client.AddRange(2, 5);

            Assert.Equal("2345", Encoding.ASCII.GetString(client.DownloadData(server.Url)));
            Assert.Equal("bytes=2-5", server.LastHeaders["Range"]);
        }

        [Fact]
        public void WithoutAddRange_SendsNoRange()
        {
            using var server = RangeServer();
            using var client = new WebClientEx();

            Assert.Equal("0123456789", Encoding.ASCII.GetString(client.DownloadData(server.Url)));
            // Null here shows that a new client adds no Range header by default.
            Assert.Null(server.LastHeaders["Range"]);
        }
    }
}
