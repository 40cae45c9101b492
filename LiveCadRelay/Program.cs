using System;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.IO;
using System.Reflection;
using System.Configuration;
using NLog;

namespace LiveCadRelay
{
    class Program
    {
        static readonly string exeConfigFileName = "GarteNor.exe.config"; //name of the config file that holds the listening port
        static int listeningPort = 12345; //Default listening port. can be changed in the exe's config file
        static readonly ILogger logger = LogManager.GetCurrentClassLogger(); //The global logger defined in NLog.config

        private static string cleanMessage(byte[] bytes)
        {
            // Decodes as UTF-16 little-endian to match SendMessage, so a 1048576-byte buffer gives
            // 524288 chars, and unfilled zero bytes decode to '\0'.
            string decoded = System.Text.Encoding.Unicode.GetString(bytes);

            // Stays null when every char is '\0', so the caller can get null rather than an empty
            // string.
            string result = null;
            foreach (var item in decoded)
            {
                if (item != '\0')
                {
                    result = result + item;
                }
            }
            return result;
        }
        private static void GetListeningPort()
        {
            string directoryName = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName; //gets the full directoryname where this main program is

            try
            {
                // The config file is expected beside this exe, not beside the map program.
                ExeConfigurationFileMap map = new ExeConfigurationFileMap() { ExeConfigFilename = directoryName + "\\" + exeConfigFileName }; //gets the file mapping for the exe config
                Configuration configuration = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None); //gets the .config file
                Console.WriteLine("The 'directoryName' variable is set to: " + directoryName);
                Console.WriteLine("The exeConfigFileName is set to: " + map.ExeConfigFilename);
                // A missing key or a non-numeric value throws here, is caught below, and the
                // default 12345 stays in use.
                listeningPort = Convert.ToInt32(configuration.AppSettings.Settings["LiveCadListenerPort"].Value);
            }
            catch (Exception e)
            {
                Console.WriteLine("There was an error loading the settings: " + e.Message);
            }

        }

        static void Main(string[] args)
        {
            logger.Debug("Logger works.");
            GetListeningPort();
            Console.WriteLine(string.Format("The listening port is: {0}", listeningPort));
            var message = "";

            try{
                // Only %20 is decoded; other percent escapes pass through unchanged. No argument
                // throws IndexOutOfRangeException, which is handled below.
                message = args[0].Replace("%20", " ");

                if (string.IsNullOrEmpty(message))
                {
                    Console.WriteLine("'message' variable is null or empty ");
                    return;
                }


                Console.WriteLine(SendMessage(message));
                // Keeps the console open for 5 seconds so the printed reply can be read.
                System.Threading.Thread.Sleep(5000);
            }
            catch (IndexOutOfRangeException e)
            {
                logger.Error(e, e.Message);
                Console.WriteLine("There was no arguments provided to this program\nThis program is intended to run from a link from LiveCad\nPress <ENTER> to continue...");
                // Waits for a key so the message stays visible when started from a link.
                Console.Read();
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
                Console.WriteLine("There was an exception: " + e.Message);
                Console.Read();
            }
        }

        private static string SendMessage(string message)
        {
            // UTF-16 uses 2 bytes per char, so "ab" becomes 4 bytes. The listener must decode the
            // same way.
            Byte[] data = System.Text.Encoding.Unicode.GetBytes(message);
            try
            {
                TcpClient client = new TcpClient("127.0.0.1", listeningPort);
                

                // Get a NetworkStream object. This is used to send/receive data
                Console.WriteLine("Sending Message");
                using (NetworkStream stream = client.GetStream())
                {
                    // Send the message to the listener
                    stream.Write(data, 0, data.Length);
                    Console.WriteLine("Message Sent");

                    // Prepare a buffer for the response
                    Console.WriteLine("Clearing Message");
                    // Each read lands in this buffer; what the loop gathers then replaces the
                    // outgoing bytes, and cleanMessage decodes it.
                    data = new Byte[1048576];
                    Console.WriteLine("Message Cleared");

                    // Receive the response from the listener (this is blocking)
                    Console.WriteLine("Receiving Message");
                    using (MemoryStream m = new MemoryStream())
                    {
                        do
                        {
                            // Blocks until at least one byte arrives, or returns 0 when the
                            // listener closes the connection.
                            int n = stream.Read(data, 0, data.Length);
                            m.Write(data, 0, n);
                            // The 1 ms pause gives the listener a moment to send more before
                            // DataAvailable ends the loop.
                            if (!stream.DataAvailable)
                            {
                                System.Threading.Thread.Sleep(1);
                            }
                        } while (stream.DataAvailable);
                        data = m.ToArray();
                    }
                    Console.WriteLine("Received Message");

                    Console.WriteLine("Cleaning Up");
                }
                
                client.Close();
                Console.WriteLine("Finished cleaning up");
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
                Console.WriteLine(e);
                Console.Read();
                // No reply came, so the outgoing message is not handed back as one.
                data = new Byte[0];
            }
            return cleanMessage(data);
        }
    }
}
