using System.IO;
using System.Text;

namespace JalnoFen.Common.Utility
{
    public class IOUtility
    {
        /// <summary>
        /// The file's lines; a missing file gives none.
        /// </summary>
        public static string[] ReadFromFile(string path)
        {
            if (!File.Exists(path))
                return new string[0];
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
