/*
 * Runs xunit tests of the file API against the stub master. The static constructor starts the
 * master once, in a new randomly named temporary folder, so no file exists before the tests run.
 * One test appends ten lines and reads them back. It first waits for the last line, polling up to
 * 100 times at 50 ms, which is about five seconds.
 */
using System.IO;
using SelbeBex.BigData.Stubs;
using Xunit;

namespace SelbeBex.BigData.FileSystem.Tests
{
    public class FileTests
    {
        static FileTests()
        {
            Master.Start(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
        }

        [Fact]
        public void AppendTextThenReadLine()
        {
            for (int i = 0; i < 10; i++)
            {
                File.AppendText("appended", i);
            }
            WaitForLine("appended", 9);
            for (int i = 0; i < 10; i++)
            {
                Assert.Equal(i.ToString(), File.ReadLine("appended", i));
            }
        }

        [Fact]
        public void ReadLineGivesNullForNegativeAndMinusOneForMissingLine()
        {
            Assert.Null(File.ReadLine("missing", -1));
            Assert.Equal(-1, File.ReadLine("missing", 0));
        }

        private static void WaitForLine(string fileName, int lineNum)
        {
            object result = File.ReadLine(fileName, lineNum);
            // The loop stops as soon as ReadLine returns anything other than -1, the value the
            // other test expects for a missing line.
            for (int i = 0; i < 100 && result.Equals(-1); i++)
            {
                System.Threading.Thread.Sleep(50);
                result = File.ReadLine(fileName, lineNum);
            }
        }
    }
}
