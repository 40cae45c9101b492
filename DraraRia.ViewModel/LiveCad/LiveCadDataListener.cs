using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using DraraRia.ViewModel.Search.Command.InitiateSearch;
using DraraRia.ViewModel.Search.Infrastructure;
using DraraRia.ViewModel.View;

namespace DraraRia.ViewModel.LiveCad
{
    /// <summary>
    /// Receives dispatch data on the listener port: ASCII UDP datagrams from a second GarteNor
    /// (LiveCadDataSender) and UTF-16 TCP messages from LiveCadRelay. Each text is parsed into the
    /// search query and searched on the thread that started listening; a TCP sender gets the
    /// searched query back.
    /// </summary>
    public class LiveCadDataListener : ILiveCadDataListener
    {
        private readonly IInitiateSearchCommand initiateSearchCommand;
        private readonly ILiveCadParser liveCadParser;
        private readonly ILiveCadSettings liveCadSettings;
        private readonly IMainView mainView;
        private readonly ISearchQueryString searchQueryString;
        private SynchronizationContext listeningContext;

        public LiveCadDataListener(ISearchQueryString searchQueryString, IInitiateSearchCommand initiateSearchCommand,
            IMainView mainView, ILiveCadParser liveCadParser, ILiveCadSettings liveCadSettings)
        {
            this.searchQueryString = searchQueryString;
            this.initiateSearchCommand = initiateSearchCommand;
            this.mainView = mainView;
            this.liveCadParser = liveCadParser;
            this.liveCadSettings = liveCadSettings;
        }

        /// <summary>
        /// Binds both sockets on 127.0.0.1 and returns; receiving runs on background threads. Without
        /// a synchronization context the search runs on the receiving thread.
        /// </summary>
        public void ListenForLiveCadData()
        {
            listeningContext = SynchronizationContext.Current ?? new SynchronizationContext();
            var endPoint = new IPEndPoint(IPAddress.Loopback, liveCadSettings.ListenerPortNumber);

            var udpClient = new UdpClient(endPoint);
            var tcpListener = new TcpListener(endPoint);
            tcpListener.Start();

            StartBackgroundThread(() => ReceiveDatagrams(udpClient));
            StartBackgroundThread(() => AcceptConnections(tcpListener));
        }

        private static void StartBackgroundThread(ThreadStart receive)
        {
            new Thread(receive) { IsBackground = true }.Start();
        }

        private void ReceiveDatagrams(UdpClient udpClient)
        {
            while (true)
            {
                var remoteEndPoint = new IPEndPoint(IPAddress.Any, 0);
                var datagram = udpClient.Receive(ref remoteEndPoint);
                TrySearch(Encoding.ASCII.GetString(datagram));
            }
        }

        private void AcceptConnections(TcpListener tcpListener)
        {
            while (true)
            {
                using (var client = tcpListener.AcceptTcpClient())
                using (var stream = client.GetStream())
                {
                    try
                    {
                        var reply = Encoding.Unicode.GetBytes(TrySearch(ReadMessage(stream)) ?? string.Empty);
                        stream.Write(reply, 0, reply.Length);
                    }
                    catch (IOException e)
                    {
                        // A sender that went away loses its reply; the listener carries on.
                        Console.WriteLine(e);
                    }
                }
            }
        }

        /// <summary>
        /// Reads until the sender pauses, as LiveCadRelay reads the reply.
        /// </summary>
        private static string ReadMessage(NetworkStream stream)
        {
            var buffer = new byte[8192];
            using (var message = new MemoryStream())
            {
                do
                {
                    var count = stream.Read(buffer, 0, buffer.Length);
                    if (count == 0)
                    {
                        break;
                    }

                    message.Write(buffer, 0, count);
                    if (!stream.DataAvailable)
                    {
                        Thread.Sleep(1);
                    }
                } while (stream.DataAvailable);

                return Encoding.Unicode.GetString(message.ToArray());
            }
        }

        /// <summary>
        /// Returns the query that was searched, or null when the text could not be parsed, so one
        /// bad message does not stop the listener.
        /// </summary>
        private string TrySearch(string liveCadData)
        {
            try
            {
                string searchedQuery = null;
                listeningContext.Send(state =>
                {
                    searchQueryString.SearchQueryString = liveCadParser.Parse(liveCadData);
                    searchedQuery = searchQueryString.SearchQueryString;
                    initiateSearchCommand.Execute(searchedQuery);
                    mainView.BringToFront();
                }, null);
                return searchedQuery;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return null;
            }
        }
    }
}
