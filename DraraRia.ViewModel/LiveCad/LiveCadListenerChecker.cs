/*
 * Reports whether any process on this machine has an active UDP listener on the port set in the
 * LiveCad settings. The port is read from the settings each time the check runs.
 */
using System.Linq;
using System.Net.NetworkInformation;

namespace DraraRia.ViewModel.LiveCad
{
    public class LiveCadListenerChecker : ILiveCadListenerChecker
    {
        private readonly ILiveCadSettings liveCadSettings;

        public LiveCadListenerChecker(ILiveCadSettings liveCadSettings)
        {
            this.liveCadSettings = liveCadSettings;
        }

        public bool IsListening()
        {
            return IPGlobalProperties.GetIPGlobalProperties()
                .GetActiveUdpListeners().Any(p => p.Port == liveCadSettings.ListenerPortNumber);
        }
    }
}
