/*
 * Tests LogFile by pointing its static ApplicationStartPath at a temporary location before each
 * write. The first test writes a plain entry and an exception entry, then matches the whole dated
 * file with one anchored regex. The second test points the path at a file, so writing must fail
 * without throwing.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using OCR340Library;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 日志文件类测试
    /// </summary>
    public class LogFileTests
    {
        /// <summary>
        /// 两条日志按顺序追加到当天的日志文件，异常日志带错误提示和堆栈
        /// </summary>
        [Fact]
        public void WriteLogAppendsDatedEntries()
        {
            // A fresh directory means the file holds only this test's two entries, which lets the
            // regex anchor at both ends.
            LogFile.ApplicationStartPath = Directory.CreateTempSubdirectory().FullName;
            Exception error;
            try
            {
                // Throwing fills in StackTrace, which the expected text embeds verbatim.
                throw new InvalidOperationException("boom");
            }
            catch (Exception ex)
            {
                error = ex;
            }

            LogFile.WriteLog("first");
            LogFile.WriteLog("second", error);

            var path = Path.Combine(LogFile.ApplicationStartPath, "日志", DateTime.Now.ToString("yyyy-MM-dd") + ".txt");
            var n = Regex.Escape(Environment.NewLine);
            var stamp = @"\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\t";
            // Every entry ends with a blank line, so two escaped newlines separate the entries and
            // close the file.
            Assert.Matches("^" + stamp + "first" + n + n + stamp + "second" + n + "错误提示：boom" + n + "StackTrace：" + n
                + Regex.Escape(error.StackTrace) + n + n + "$", File.ReadAllText(path));
        }

        /// <summary>
        /// 写入失败时不向调用方抛出异常
        /// </summary>
        [Fact]
        public void WriteLogSwallowsFailures()
        {
            // GetTempFileName creates a file, so no "日志" folder can be made beneath it; the test
            // also fails if WriteLog throws.
            LogFile.ApplicationStartPath = Path.GetTempFileName();
            LogFile.WriteLog("lost");
            Assert.False(Directory.Exists(Path.Combine(LogFile.ApplicationStartPath, "日志")));
        }
    }
}
