using System.IO;
using System.Text;
using HardwareInfo;
using Xunit;

namespace Undupe.Tests
{
    // INI documents read through IniReader and written through IniWriter.
    public class IniDocumentTests
    {
        private static Bridge.IniDocument Read(string text)
        {
            return new Bridge.IniDocument(new MemoryStream(Encoding.UTF8.GetBytes(text)));
        }

        private static string Write(Bridge.IniDocument document)
        {
            MemoryStream stream = new MemoryStream();
            StreamWriter writer = new StreamWriter(stream);
            document.Save(writer);
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        [Fact]
        public void DocumentIsReadChangedSavedAndReadBack()
        {
            Bridge.IniDocument document = Read(
                "; the finder's settings\r\n[General]\r\nName = UnDupe ; the product\r\nFolder = \"C:\\My files\"\r\n\r\n[Schedule]\r\nDays = 3\r\n");
            Assert.Equal(2, document.Sections.Count);
            Bridge.IniSection general = document.Sections["General"];
            Assert.Equal("UnDupe", general.GetValue("Name"));
            Assert.Equal("the product", general.ColumnAt(0).GetComment());
            Assert.Equal("C:\\My files", general.GetValue("Folder"));

            general.Add("Name", "UnDupe 2", "renamed");
            Bridge.IniSection added = new Bridge.IniSection("Added");
            added.Add("Key", "Value", null);
            document.Sections.Add(added);

            Bridge.IniDocument again = Read(Write(document));

            Assert.Equal(new[] { "General", "Schedule", "Added" }, new[] { again.Sections[0].Name(), again.Sections[1].Name(), again.Sections[2].Name() });
            Assert.Equal("UnDupe 2", again.Sections["General"].GetValue("Name"));
            Assert.Equal("renamed", again.Sections["General"].ColumnAt(0).GetComment());
            Assert.Equal("C:\\My files", again.Sections["General"].GetValue("Folder"));
            Assert.Equal("3", again.Sections["Schedule"].GetValue("Days"));
            Assert.Equal("Value", again.Sections["Added"].GetValue("Key"));
            Assert.StartsWith("; the finder's settings\r\n[General]\r\n", Write(again));
        }

        [Fact]
        public void QuotedValueKeepsItsSpacesAndDelimiterEndsAnUnquotedOne()
        {
            Bridge.IniSection section = Read("[S]\nQuoted = \"  two words  \"\nPlain = two words   ; note\n").Sections["S"];

            Assert.Equal("  two words  ", section.GetValue("Quoted"));
            Assert.Equal("two words", section.GetValue("Plain"));
            Assert.Equal("note", section.ColumnAt(1).GetComment());
        }

        [Fact]
        public void CommentLinesBeforeAndInsideSectionsAreKept()
        {
            Bridge.IniDocument document = Read("; first\n[S]\n; inside\nKey = 1\n");

            Assert.Equal("; first\r\n[S]\r\n; inside\r\nKey = 1\r\n", Write(document));
        }

        [Fact]
        public void BackslashContinuesAValueOnlyWithLineContinuationOn()
        {
            Bridge.IniReader on = new Bridge.IniReader(new StringReader("Key = first\\\nsecond\n"));
            on.SetIsLocked(true);
            Assert.True(on.ReadKeyValue());
            Assert.Equal("firstsecond", on.GetBody());

            Bridge.IniReader off = new Bridge.IniReader(new StringReader("Key = first\\\nsecond\n"));
            Assert.True(off.ReadKeyValue());
            Assert.Equal("first\\", off.GetBody());
        }

        [Theory]
        [InlineData("[S]\nbroken line\n", "Expected assignment operator (=) - Line: 2, Position: 12.")]
        [InlineData("[S]\nKey = \"open\n", "Expected closing quote (\") - Line: 2, Position: 12.")]
        [InlineData("[S\n", "Expected section end (]) - Line: 1, Position: 3.")]
        [InlineData("Key = 1\n[S]\n", "Expected section start ([) - Line: 2, Position: 1.")]
        public void MalformedLineRaisesParseExceptionWithLineAndColumn(string text, string message)
        {
            Bridge.ParseException error = Assert.Throws<Bridge.ParseException>(() => Read(text));

            Assert.Equal(message, error.Message);
        }
    }
}
