/*
 * Writes and reads whole text files and swallows every exception. A failed write returns 0 and a
 * failed read returns an empty string, so callers cannot tell a failure from an empty file.
 */
using System;
using System.IO;

namespace CalbeVik
{
    public class FileIO
    {
        /// <summary>
        /// Overwrites sFile with sText plus a line terminator, then returns the file's length in
        /// bytes once the writer is closed.
        /// </summary>
        public static int WriteToTextFile(string sFile, string sText)
        {
            int iNumBytes = 0;

            try
            {
                using (StreamWriter writer = new StreamWriter(sFile))
                {
                    writer.WriteLine(sText);
                }

                FileInfo fi = new FileInfo(sFile);
                iNumBytes = (int)fi.Length;
            }
            catch (System.Exception)
            {
            }
            return iNumBytes;
        }

        public static string ReadFromTextFile(string sFile)
        {
            string sText = "";

            try
            {
                using (StreamReader reader = new StreamReader(sFile))
                {
                    sText = reader.ReadToEnd();
                }
            }
            catch (System.Exception)
            {
            }
            return sText;
        }
    }
}
