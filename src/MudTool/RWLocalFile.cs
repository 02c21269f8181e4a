/*
 * Thin wrappers over System.IO file calls. ReadFile returns an open stream that the caller must
 * dispose. WriteFile creates the folder first and replaces any existing file. Deleting a file that
 * does not exist does nothing.
 */
using System.IO;

namespace MudTool
{
    public class RWLocalFile
    {
        public static bool IsHaveFile(string path)
        {
            return File.Exists(path);
        }

        public static Stream ReadFile(string path)
        {
            return File.OpenRead(path);
        }

        public static void WriteFile(string path, string content)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, content);
        }

        public static void DelectFile(string path)
        {
            File.Delete(path);
        }
    }
}
