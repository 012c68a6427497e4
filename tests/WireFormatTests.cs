/*
 * Pins PodManager's wire format: the little-endian command code plus ASCII content, parsing
 * replies, naming codes, and extracting VID and PID from a hardware ID.
 */
using System.Linq;
using System.Text;
using windows_podutility.Classes;
using Xunit;

namespace windows_podutility.Tests
{
    public class WireFormatTests
    {
        [Fact]
        public void RequestToBytes_IsTheCodeLittleEndian_ThenTheAsciiContent()
        {
            // 2111 is 0x083F, so the low byte 0x3F goes first, followed by the content bytes
            // unchanged.
            Assert.Equal(new byte[] { 0x3F, 0x08, (byte)'#', (byte)'{', (byte)'}' }, PodManager.Request.RequestToBytes(new PodManager.Request(2111, "#{}")));
            // With no content, the request is just the two code bytes for 2101 (0x0835).
            Assert.Equal(new byte[] { 0x35, 0x08 }, PodManager.Request.RequestToBytes(new PodManager.Request(2101)));
        }

        [Fact]
        public void BytesToResponse_ReadsTheCodeAndTheContent()
        {
            // 0x6E, 0x07 reads as 0x076E = 1902. The body between the # marks is parsed as JSON.
            var json = PodManager.Response.BytesToResponse(new byte[] { 0x6E, 0x07 }.Concat(Encoding.ASCII.GetBytes("#{\"RK_MODEL\": \"POD-X\"}#")).ToArray());
            Assert.Equal(1902, json.Code);
            Assert.Equal("POD-X", (string)json.Content["RK_MODEL"]);

            // Content that is not JSON leaves Content null but keeps the raw text in ASCIIContent.
            var text = PodManager.Response.BytesToResponse(new byte[] { 0x6E, 0x07 }.Concat(Encoding.ASCII.GetBytes("not json")).ToArray());
            Assert.Null(text.Content);
            Assert.Equal("not json", text.ASCIIContent);

            // One byte is too short for a code, so Code is expected to be -1; null input gives a
            // null response.
            Assert.Equal(-1, PodManager.Response.BytesToResponse(new byte[] { 0x6E }).Code);
            Assert.Null(PodManager.Response.BytesToResponse(null));
        }

        [Fact]
        public void GetEnumNameFromValue_NamesReplyCodesAndCmdValues()
        {
            Assert.Equal("GetFWVersion_Success", PodFunc.GetEnumNameFromValue(1802));
            Assert.Equal("CMD_READ_MAC", PodFunc.GetEnumNameFromValue(6));
        }

        [Fact]
        public void ExtractVidPid_FindsVidAndPid_OrGivesEmpty()
        {
            // The four characters after VID_ and after PID_ are returned.
            Assert.True(PodManager.ExtractVidPid(@"USB\VID_2207&PID_0019\5&1A2B3C4D&0&1", out string vid, out string pid));
            Assert.Equal(("2207", "0019"), (vid, pid));

            // With no VID_ or PID_ in the ID, the method returns false and both outputs are empty
            // strings.
            Assert.False(PodManager.ExtractVidPid(@"ACPI\PNP0501\1", out vid, out pid));
            Assert.Equal(("", ""), (vid, pid));
        }
    }
}
