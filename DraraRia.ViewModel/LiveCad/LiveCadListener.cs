/*
 * Fronts the LiveCad link. It builds a data listener once from the search query string, the search
 * command and the main view. It starts that listener only when the checker reports that nothing is
 * listening, and it forwards outgoing strings to the sender. Send failures are caught, written to
 * the console, and then the console waits for a key press.
 */
using DraraRia.ViewModel.Search.Command.InitiateSearch;
using DraraRia.ViewModel.Search.Infrastructure;
using DraraRia.ViewModel.View;
using System;

namespace DraraRia.ViewModel.LiveCad
{
    public class LiveCadListener : ILiveCadListener
    {
        private readonly ILiveCadListenerChecker listenerChecker;
        private readonly ILiveCadDataListener liveCadDataListener;
        private readonly ILiveCadDataSender liveCadDataSender;

        public LiveCadListener(
            ISearchQueryString searchQueryString,
            IInitiateSearchCommand initiateSearchCommand,
            ILiveCadListenerChecker listenerChecker,
            ILiveCadDataSender liveCadDataSender,
            ILiveCadDataListenerFactory liveCadDataListenerFactory,
            IMainView mainView)
        {
            this.listenerChecker = listenerChecker;
            this.liveCadDataSender = liveCadDataSender;
            // The listener is created once here, and every later Start call reuses it.
            liveCadDataListener = liveCadDataListenerFactory
                .Create(searchQueryString, initiateSearchCommand, mainView);
        }

        public bool IsListening()
        {
            return listenerChecker.IsListening();
        }

        public void SendData(string data)
        {
            try
            {
                liveCadDataSender.SendData(data);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                // ReadKey blocks the calling thread until a key is pressed on the console.
                Console.ReadKey();
            }
        }

        public void Start()
        {
            if (!IsListening())
            {
                ListenForLiveCadData();
            }
        }

        private void ListenForLiveCadData()
        {
            liveCadDataListener.ListenForLiveCadData();
        }
    }
}
