using DraraRia.Common;

namespace DraraRia.ViewModel.LiveCad
{
    /// <summary>
    /// Reads the listener port from the LiveCadListenerPort app setting; a missing or non-numeric
    /// value gives 12345.
    /// </summary>
    public class LiveCadSettings : ILiveCadSettings
    {
        private const string ListenerPortKey = "LiveCadListenerPort";
        private const int DefaultListenerPort = 12345;
        private readonly IAppConfigRepository appConfigRepository;

        public LiveCadSettings(IAppConfigRepository appConfigRepository)
        {
            this.appConfigRepository = appConfigRepository;
        }

        public int ListenerPortNumber
        {
            get
            {
                int port;
                return int.TryParse(appConfigRepository.GetValue(ListenerPortKey), out port) ? port : DefaultListenerPort;
            }
        }
    }
}
