using System;
using System.Linq;
using System.IO;
using System.Reflection;

namespace ConfigFileUpdater
{
    class Program
    {
        static void Main(string[] args)
        {
            string PathAndFile = Assembly.GetExecutingAssembly().Location;
            FileInfo fi = new FileInfo(PathAndFile);
            string path = fi.DirectoryName + '\\';
            string file = "GarteNor.exe.config";
            string configFilePath = path + file;
            string newFileContents = "";
            using (StreamReader strReader = new StreamReader(File.Open(configFilePath, FileMode.Open)))
            {
                for (string inputLine = ""; inputLine != null; inputLine = strReader.ReadLine())
                {
                    if (inputLine.Contains("bindingRedirect"))
                    {
                        inputLine = inputLine.Replace("0.0.0.0-9.0.0.0", "0.0.0.0-10.0.0.0");
                        inputLine = inputLine.Replace("9.0.0.0", "10.0.0.0");
                    }
                    if (inputLine.Contains("system.web") || inputLine.Contains("clientScriptsLocation") || inputLine.Contains("trust level"))
                    { inputLine = ""; }
                    // Blank lines in the source are dropped too. Each kept line ends with '\n'.
                    if (inputLine != "")
                    { newFileContents += (inputLine + '\n'); }
                }
            }

            File.WriteAllText(configFilePath, newFileContents);
        }
    }
}
