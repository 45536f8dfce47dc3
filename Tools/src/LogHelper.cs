/*
 * Appends a timestamped entry to a text log file, creating its folder when needed.
 */
using System;
using System.Linq;
using System.IO;

namespace Tools
{
    public class LogHelper
    {
        /// <summary>
        /// Writes the current time as yyyy-MM-dd HH:mm:ss on one line, with the text below it.
        /// FileMode.Append creates a missing file, and any error opening or writing the file
        /// returns false. The folder is created before the try, so an error there is thrown to the
        /// caller instead.
        /// </summary>
        public bool WriteToFile(string txt, string file_name)
        {
            FileInfo log = new FileInfo(file_name);
            //文件夹不存在,创建
            if (!Directory.Exists(log.DirectoryName))
                Directory.CreateDirectory(log.DirectoryName);
            //构造txt文本
            DateTime dt = DateTime.Now;
            txt = dt.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n" + txt;
            try
            {
                using (FileStream fsWriter = new FileStream(file_name, FileMode.Append, FileAccess.Write))
                {
                    //文件存在，则直接在后面追加内容
                    if (File.Exists(file_name))
                    {
                        // Closing the writer flushes the entry before true is returned.
                        StreamWriter swWriter = new StreamWriter(fsWriter);
                        swWriter.WriteLine(txt);
                        swWriter.Close();
                        return true;
                    }

                    //文件不存在，则创建文件，并追加内容
                    using (StreamWriter swWriter = new StreamWriter(fsWriter))
                    {
                        swWriter.WriteLine(txt);
                        swWriter.Close();
                        return true;
                    }
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
