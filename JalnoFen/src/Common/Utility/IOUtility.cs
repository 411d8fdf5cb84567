using System.IO;
using System.Text;

namespace JalnoFen.Common.Utility
{
    public class IOUtility
    {
        /// <summary>
        /// The file's lines.
        /// </summary>
        public static string[] ReadFromFile(string path)
        {
            return File.ReadAllLines(path);
        }

        /// <summary>
        /// Appends the text as one line, creating the file when it is missing.
        /// </summary>
        public static void WriteTotFile(string path, StringBuilder text)
        {
            File.AppendAllText(path, text.ToString() + System.Environment.NewLine);
        }
    }
}
