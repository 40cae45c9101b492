/*
 * Supplies the key name, protocol description and executable path that the base class writes to
 * register the alrivia URL scheme.
 */
using System.Configuration;
using System.IO;
using System.Reflection;

namespace RegisterLiveCadHandler
{
    public class LiveCadHandlerRegistration : ProtocolHandlerRegistrationBase, ILiveCadHandlerRegistration
    {
        protected override string GetHandlerExeName()
        {
            var handlerAppName = ConfigurationManager.AppSettings["LiveCadHandlerApp"];
            // The handler executable must sit beside the entry program, and a missing setting
            // makes Path.Combine throw.
            return Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), handlerAppName);
        }

        protected override string GetHandlerName()
        {
            return "alrivia";
        }

        protected override string GetHandlerProtocolName()
        {
            return "URL:ALRIVIA LiveCAD Protocol";
        }
    }
}
