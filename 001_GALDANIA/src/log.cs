/*
 * Appends timestamped lines to a log file under the user's Personal folder. It takes a lock so
 * that concurrent callers in this process don't interleave their writes. Once the file grows past
 * 2 MiB, it starts the file over.
 */
using System;
using System.IO;

namespace GALDANIA
{
    class log
    {
        static object locker = new object();
        private static string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/OBTAVEX/FirmwareUpdatelog.txt";

        public static void writelog(string message)//写日志文件方法
        {
            lock (locker)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                if (!File.Exists(path))
                {
                    using (FileStream fileStream = File.Create(path)) { }   //检查此文件是否存在或是否创建
                }
                else if (new FileInfo(path).Length > 2 * 1024 * 1024)
                {
                    // The limit is 2 * 1024 * 1024 = 2,097,152 bytes, so a 2,097,153-byte log is
                    // deleted and recreated empty, and the new line begins a fresh file.
                    File.Delete(path);  //删除原先文件，重新生成
                    if (!File.Exists(path))
                    {
                        using (FileStream fileStream = File.Create(path)) { }   //检查此文件是否存在或是否创建
                    }
                }
                using (StreamWriter stream = File.AppendText(path))
                {
                    stream.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "：" + message);
                    stream.Close();
                }
            }
        }
    }
}
