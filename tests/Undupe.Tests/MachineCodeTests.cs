using System;
using HardwareInfo;
using Xunit;

namespace Undupe.Tests
{
    // Machine codes; here the hardware readers give "" and the machine's name stands in.
    public class MachineCodeTests
    {
        private const string CodePattern = "^[0-9A-F]{4}(-[0-9A-F]{4}){4}$";

        public static TheoryData<Func<bool, bool, bool, bool, string>> Codes()
        {
            return new TheoryData<Func<bool, bool, bool, bool, string>>
            {
                Bridge.ComputeMd5Hex,
                Bridge.ComputeMd5Checksum,
                Bridge.Decoder.CheckFlag,
                Bridge.Decoder.DecodeBlockA,
                Bridge.Decoder.DecodeBlockB,
            };
        }

        [Theory]
        [MemberData(nameof(Codes))]
        public void CodeHasFiveGroupsAndDependsOnItsFlags(Func<bool, bool, bool, bool, string> code)
        {
            string first = code(false, false, false, true);

            Assert.Matches(CodePattern, first);
            Assert.Equal(first, code(false, false, false, true));
            Assert.NotEqual(first, code(true, false, false, false));
        }

        [Fact]
        public void TextsJoinTheChosenParts()
        {
            Assert.Equal(Environment.MachineName, Bridge.ComposeText(false, false, false, true));
            Assert.Equal(Environment.MachineName, Bridge.BuildStatusDetail(true, false, false, false));
            Assert.Equal("", Bridge.BuildStatusLine(false, false, false, false));
        }
    }
}
