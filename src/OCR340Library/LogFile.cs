/*
 * Appends timestamped messages, with optional exception details, to a text file named after the
 * current day in a folder under the application base directory. Both overloads end in one method
 * that holds a static lock while it builds the path, creates the folder and file if needed, and
 * appends a UTF-8 entry. Any exception inside is swallowed, so a logging call never throws to its
 * caller.
 */
#region using ...

using System;
using System.IO;
using System.Text;

#endregion

namespace OCR340Library
{
    /// <summary>
    ///     日志文件类
    /// </summary>
    public class LogFile
    {
        /// <summary>
        ///     获取应用程序路径
        /// </summary>
        public static string ApplicationStartPath = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        ///     线程安全对象
        /// </summary>
        private static readonly object LockObject;

        /// <summary>
        /// Creates the lock before any log call can use it.
        /// </summary>
        static LogFile()
        {
            LockObject = new object();
        }

        /// <summary>
        ///     写入日志
        /// </summary>
        /// <param name="strError">错误提示, 可以是信息提示或错误提示</param>
        /// <param name="ex">异常对象</param>
        public static void WriteLog(string strError, Exception ex)
        {
            byte[] datas;

            #region ...异常捕获...

            try

            {
                #region ...日志拼接...

                // The lock lets only one thread in this process write at a time, so entries from
                // concurrent threads are not interleaved in the file.
                lock (LockObject)
                {
                    //拼接文件路径
                    var filedate = DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
                    var folder = Path.Combine(ApplicationStartPath, "日志");
                    if (!Directory.Exists(folder))
                        Directory.CreateDirectory(folder);
                    var path = Path.Combine(folder, filedate);
                    if (!File.Exists(path))
                        File.Create(path).Dispose();

                    using (var stream = new FileStream(path, FileMode.Append, FileAccess.Write))
                    {
                        var str = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + strError;
                        if (ex != null)
                        {
                            str = str + Environment.NewLine + "错误提示：" + ex.Message + Environment.NewLine
                                + "StackTrace：" + Environment.NewLine + ex.StackTrace;
                        }

                        // Two line breaks end each entry, which leaves a blank line between it and
                        // the next entry.
                        str = str + Environment.NewLine + Environment.NewLine;
                        datas = Encoding.UTF8.GetBytes(str);
                        stream.Write(datas, 0, datas.Length);
                    }
                }

                #endregion
            }
            catch

            {
            }

            #endregion
        }

        /// <summary>
        ///     写入日志
        /// </summary>
        /// <param name="strError">错误提示, 可以是信息提示或错误提示</param>
        public static void WriteLog(string strError)
        {
            WriteLog(strError, null);
        }
    }
}
