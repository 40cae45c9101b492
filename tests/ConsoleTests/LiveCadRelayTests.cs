/*
 * Checks LiveCadRelay.exe from outside. Each run gets its own folder whose GarteNor.exe.config
 * names the port the relay should use. A loopback listener started by the test plays the other
 * end. It reads what the relay sends, echoes it back after "SEARCHED " in UTF-16, and the printed
 * output is checked for that echo.
 */
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace ConsoleTests
{
    public class LiveCadRelayTests
    {
        private static ProgramFolder CreateRelayFolder(int port)
        {
            var folder = new ProgramFolder("LiveCadRelay.exe", "NLog.dll", "NLog.config");
            File.WriteAllText(Path.Combine(folder.Folder, "GarteNor.exe.config"),
                "<configuration><appSettings><add key=\"LiveCadListenerPort\" value=\"" + port + "\" /></appSettings></configuration>");
            return folder;
        }

        [Fact]
        public void SendsItsArgumentToTheConfiguredPortAndPrintsTheReply()
        {
            // Port 0 lets the system pick a free port, which is read back and written into the
            // relay's config.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            const string expected = "x|12 N MAIN ST|TOWN";
            Task.Run(() =>
            {
                using (var client = listener.AcceptTcpClient())
                using (var stream = client.GetStream())
                {
                    // NoDelay stops the two reply writes from being held back and merged into one
                    // segment.
                    client.NoDelay = true;
                    // Encoding.Unicode uses two bytes per character, so the 19-character argument
                    // is 38 bytes. The loop stops when those bytes are in or the relay closes the
                    // connection.
                    var buffer = new byte[expected.Length * 2];
                    for (var read = 0; read < buffer.Length;)
                    {
                        var n = stream.Read(buffer, read, buffer.Length - read);
                        if (n == 0) break;
                        read += n;
                    }

                    var reply = Encoding.Unicode.GetBytes("SEARCHED " + Encoding.Unicode.GetString(buffer));
                    // The reply goes out in two writes a moment apart, once the relay waits for it, so it
                    // arrives in two reads.
                    Thread.Sleep(200);
                    // The reply is ("SEARCHED " + 19 characters) × 2 = 56 bytes. The first 18
                    // bytes are exactly "SEARCHED ", and the remaining 38 follow.
                    stream.Write(reply, 0, 18);
                    // A busy-wait gives a pause shorter than a millisecond, which Thread.Sleep
                    // cannot express.
                    for (var pause = Stopwatch.StartNew(); pause.Elapsed.TotalMilliseconds < 0.3;) { }
                    stream.Write(reply, 18, reply.Length - 18);
                }
            });

            try
            {
                using (var folder = CreateRelayFolder(port))
                {
                    // The quotes keep the argument whole despite its spaces. The echo is expected
                    // to hold a space where the argument has %20, so the relay decodes it before
                    // sending.
                    var output = folder.Run("LiveCadRelay.exe", "\"x|12%20N MAIN ST|TOWN\"");

                    Assert.Contains("The listening port is: " + port, output);
                    Assert.Contains("SEARCHED " + expected, output);
                }
            }
            finally
            {
                // Stops the listener whether or not the asserts pass.
                listener.Stop();
            }
        }

        [Fact]
        public void SaysSoWithoutAnArgument()
        {
            using (var folder = CreateRelayFolder(12345))
            {
                Assert.Contains("There was no arguments provided to this program", folder.Run("LiveCadRelay.exe", ""));
            }
        }
    }
}
