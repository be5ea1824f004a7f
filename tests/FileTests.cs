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
            File.AppendText("appended", "first");
            Assert.Equal("first", WaitForLine("appended", 0));
            File.AppendText("appended", "second");
            Assert.Equal("second", WaitForLine("appended", 1));
        }

        [Fact]
        public void ReadLineGivesNullForNegativeAndMinusOneForMissingLine()
        {
            Assert.Null(File.ReadLine("missing", -1));
            Assert.Equal(-1, File.ReadLine("missing", 0));
        }

        private static object WaitForLine(string fileName, int lineNum)
        {
            object result = File.ReadLine(fileName, lineNum);
            for (int i = 0; i < 100 && result.Equals(-1); i++)
            {
                System.Threading.Thread.Sleep(50);
                result = File.ReadLine(fileName, lineNum);
            }
            return result;
        }
    }
}
