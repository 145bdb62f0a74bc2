/*
 * Exercises IniFileHelper against a real file in a temporary folder that each test instance
 * creates and Dispose deletes with its contents. Tests write through WriteValue, then check the
 * result both through ReadValue and by reading the raw text, which pins the exact CRLF layout that
 * WriteValue produces.
 */
using System;
using System.IO;
using ReadWriteIniFile;
using Xunit;

namespace ReadWriteIniFile.Tests
{
    /// <summary>
    /// Saves and loads as the editors do, each test in a folder of its own.
    /// </summary>
    public class IniFileHelperTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets a fresh, empty folder.
        /// </summary>
        readonly string folder = Directory.CreateTempSubdirectory("IniFileHelperTests").FullName;

        string fileName => Path.Combine(folder, "LeitzClient.INI");

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void SaveIntoNewFileReadsBack()
        {
            Assert.True(IniFileHelper.WriteValue("Interface", "Logging", "8", fileName));
            Assert.True(IniFileHelper.WriteValue("System Parameters", "CMM_Number", "123457", fileName));

            Assert.Equal("8", IniFileHelper.ReadValue("Interface", "Logging", fileName, ""));
            // Lowercase section and key names still match, since the lookup ignores case.
            Assert.Equal("123457", IniFileHelper.ReadValue("system parameters", "cmm_number", fileName, ""));
            // Sections appear in order of first write, and every line ends with CRLF, the last one
            // included.
            Assert.Equal("[Interface]\r\nLogging=8\r\n[System Parameters]\r\nCMM_Number=123457\r\n", File.ReadAllText(fileName));
        }

        [Fact]
        public void ReadTrimsSpacesAroundNamesAndValues()
        {
            // LF line endings, a comment line and padding inside the brackets and around the key
            // and value must all be tolerated.
            File.WriteAllText(fileName, "; written by hand\n[ Interface ]\n  Logging =  5  \n");

            Assert.Equal("5", IniFileHelper.ReadValue("Interface", "Logging", fileName, ""));
        }

        [Fact]
        public void MissingFileSectionOrKeyGivesDefault()
        {
            Assert.Equal("none", IniFileHelper.ReadValue("Interface", "Logging", fileName, "none"));

            // Logging exists only under [CMM], so a lookup in [Interface] must not see it.
            File.WriteAllText(fileName, "[CMM]\nLogging=8\n[Interface]\nIF_Ver=6.4\n");

            Assert.Equal("none", IniFileHelper.ReadValue("Interface", "Logging", fileName, "none"));
            Assert.Equal("none", IniFileHelper.ReadValue("ProbeHead", "IF_Ver", fileName, "none"));
        }

        [Fact]
        public void SecondSaveReplacesKeysAndKeepsSectionsApart()
        {
            File.WriteAllText(fileName, "; kept\r\n[ProbeOffset]\r\nXoffset=1\r\n\r\n[ZeroOffset]\r\nXoffset=2\r\n");
            // Yoffset goes after the last non-blank line of [ProbeOffset], so the blank line still
            // separates the two sections.
            string expected = "; kept\r\n[ProbeOffset]\r\nXoffset=0.5\r\nYoffset=7\r\n\r\n[ZeroOffset]\r\nXoffset=-3\r\n";

            // The second pass only replaces existing lines, so the text must come out unchanged.
            for (int save = 0; save < 2; save++)
            {
                IniFileHelper.WriteValue("ProbeOffset", "Xoffset", "0.5", fileName);
                IniFileHelper.WriteValue("ZeroOffset", "Xoffset", "-3", fileName);
                IniFileHelper.WriteValue("ProbeOffset", "Yoffset", "7", fileName);

                Assert.Equal(expected, File.ReadAllText(fileName));
            }
            Assert.Equal("0.5", IniFileHelper.ReadValue("ProbeOffset", "Xoffset", fileName, ""));
            Assert.Equal("-3", IniFileHelper.ReadValue("ZeroOffset", "Xoffset", fileName, ""));
        }

        [Fact]
        public void WriteToMissingFolderReturnsFalse()
        {
            string unwritable = Path.Combine(folder, "missing", "LeitzClient.INI");

            // The missing subfolder makes the write throw, which WriteValue catches and turns into
            // false.
            Assert.False(IniFileHelper.WriteValue("Interface", "Logging", "8", unwritable));
            Assert.False(File.Exists(unwritable));
        }
    }
}
