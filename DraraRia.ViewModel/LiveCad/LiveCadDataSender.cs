/*
 * Sends a string as one ASCII-encoded UDP datagram to the local machine on the configured listener
 * port, opening and disposing a new UdpClient on every call.
 */
using System.Net.Sockets;
using System.Text;

namespace DraraRia.ViewModel.LiveCad
{
    public class LiveCadDataSender : ILiveCadDataSender
    {
        private readonly ILiveCadSettings liveCadSettings;

        public LiveCadDataSender(ILiveCadSettings liveCadSettings)
        {
            this.liveCadSettings = liveCadSettings;
        }

        public void SendData(string data)
        {
            using (var client = new UdpClient())
            {
                client.Connect("localhost", liveCadSettings.ListenerPortNumber);
                var packet = Encoding.ASCII.GetBytes(data);
                // ASCII encodes one byte per character, so the string length equals the packet
                // length.
                client.Send(packet, data.Length);
            }
        }
    }
}
