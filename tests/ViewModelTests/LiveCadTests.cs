/*
 * Starts the Live CAD listener on a UiThread, then sends it datagrams, first through
 * ILiveCadDataSender and then through the LiveCadRelay executable. The checks are that the parsed
 * address is searched on the listener's starting thread, that the main view is brought to the
 * front once per valid message, and that the relay reports the parsed query.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using DraraRia.ViewModel.Factory;
using DraraRia.ViewModel.LiveCad;
using DraraRia.ViewModel.Search;
using DraraRia.ViewModel.View;
using ConsoleTests;
using ViewModelTests.Helpers;
using Xunit;

namespace ViewModelTests
{
    public class LiveCadTests
    {
        /// <summary>
        /// Binding to port 0 lets the OS choose a free port; stopping right away frees it for the
        /// listener.
        /// </summary>
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Polls up to 200 times at 50 ms, about 10 seconds, then asserts once more so a timeout
        /// fails as an assertion.
        /// </summary>
        private static void WaitFor(Func<bool> condition)
        {
            for (var i = 0; i < 200 && !condition(); i++) Thread.Sleep(50);
            Assert.True(condition());
        }

        [Fact]
        public void DatagramAndRelaySearchTheParsedQueryOnTheListeningThread()
        {
            using (var app = new TestApp())
            using (var ui = new UiThread())
            {
                var port = FreePort();
                // Both the listener and the sender read this port from the app settings.
                app.AppSettings["LiveCadListenerPort"] = port.ToString();
                app.LoadAddressPoints("12|N|MAIN|ST|TOWN", "14|N|MAIN|ST|TOWN");
                var mainView = (TestView)app.Resolve<IViewFactory>().Create<IMainView>();
                var search = app.Resolve<ISearchViewModelFactory>().Create(mainView);
                var searchedOn = -1;
                search.PropertyChanged += (s, e) =>
                {
                    // Records the thread id only when the query takes the parsed form of the
                    // address sent below.
                    if (e.PropertyName == nameof(ISearchViewModel.SearchQueryString) && search.SearchQueryString == "12 N MAIN,TOWN")
                        searchedOn = Thread.CurrentThread.ManagedThreadId;
                };
                // Send blocks until Start has run on the UI thread, so the listener captures that
                // thread's context before any datagram arrives.
                ui.Send(_ => app.Resolve<ILiveCadListenerFactory>().Create(search, search.InitiateSearchCommand, mainView).Start(), null);

                var sender = app.Resolve<ILiveCadDataSender>();
                // A message without field separators goes first. Only one bring-to-front is
                // expected afterwards, so it must not start a search.
                sender.SendData("no fields");
                // The middle and last fields become the query "12 N MAIN,TOWN", and the chosen
                // point's address is shown in tilde-separated form.
                sender.SendData("x|12 N MAIN ST|TOWN");

                WaitFor(() => mainView.BroughtToFront == 1);
                Assert.Equal(ui.ThreadId, searchedOn);
                Assert.Equal("12 N MAIN ST ~ TOWN ~  ~ ", search.SelectedAddress);

                // Clears the current result before the relay run, so the address assertion at the
                // end follows the relayed message.
                search.CurrentSearchResult = null;
                string output;
                using (var relay = new ProgramFolder("LiveCadRelay.exe", "NLog.dll", "NLog.config"))
                {
                    // The relay reads its port from this config file beside it, so it sends to the
                    // same listener.
                    File.WriteAllText(Path.Combine(relay.Folder, "GarteNor.exe.config"),
                        "<configuration><appSettings><add key=\"LiveCadListenerPort\" value=\"" + port + "\" /></appSettings></configuration>");
                    output = relay.Run("LiveCadRelay.exe", "\"x|12 N MAIN ST|TOWN\"");
                }

                Assert.Contains("12 N MAIN,TOWN", output);
                // The relayed message brings the view forward a second time.
                Assert.Equal(2, mainView.BroughtToFront);
                Assert.Equal("12 N MAIN ST ~ TOWN ~  ~ ", search.SelectedAddress);
            }
        }
    }
}
