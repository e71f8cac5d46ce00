namespace AgentClient.CrossCutting.Helper
{
    using System.IO;

    public static class FileHelper
    {
        /// <summary>
        /// Gives the path unchanged while no file has it, else the first free "name (n).ext" beside it.
        /// </summary>
        public static string ModifyNameIfFileExists(string path)
        {
            string folder = Path.GetDirectoryName(path) ?? string.Empty;
            string name = Path.GetFileNameWithoutExtension(path);
            string extension = Path.GetExtension(path);
            string result = path;
            for (int i = 1; File.Exists(result); i++)
            {
                result = Path.Combine(folder, string.Format("{0} ({1}){2}", name, i, extension));
            }

            return result;
        }
    }
}
