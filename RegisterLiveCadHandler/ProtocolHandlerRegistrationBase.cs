/*
 * Writes a URL protocol handler key under HKLM\Software\Classes, with subclasses supplying the key
 * name, its description and the executable path. Register first deletes any existing key tree of
 * that name. It then creates the key, marks it with the empty "URL Protocol" value, and adds
 * shell\open\command and DefaultIcon subkeys pointing at the executable. IsRegistered reads the
 * merged HKEY_CLASSES_ROOT view, while writes and deletes touch only the machine hive.
 */
using System.Linq;
using System.Security.Permissions;
using Microsoft.Win32;

namespace RegisterLiveCadHandler
{
    public abstract class ProtocolHandlerRegistrationBase : IHandlerRegistration
    {
        protected abstract string GetHandlerExeName();

        protected abstract string GetHandlerName();

        protected abstract string GetHandlerProtocolName();

        public bool IsRegistered()
        {
            var root = Registry.ClassesRoot;
            var subKeyNames = root.GetSubKeyNames();

            // Only top-level key names are compared, so a bare key with no handler values still
            // counts as registered.
            return subKeyNames.Contains(GetHandlerName());
        }

        [PrincipalPermission(SecurityAction.Demand, Role = @"BUILTIN\Administrators")]
        public void Register()
        {
            // Deleting first means stale subkeys or values from an earlier registration cannot
            // survive alongside the new ones.
            if (IsRegistered())
            {
                Unregister();
            }

            // If the key cannot be opened, classes is null and nothing is created, so Register
            // returns without writing anything.
            var classes = Registry.LocalMachine.OpenSubKey(@"Software\Classes", true);
            var subKey = classes?.CreateSubKey(GetHandlerName());

            if (subKey != null)
            {
                ConfigureProtocolHandler(subKey);
            }

            classes?.Close();
        }

        private static void ConfigureCommand(RegistryKey open, string commandPath)
        {
            var commandKey = open.CreateSubKey("command");

            if (commandKey != null)
            {
                // Both paths are quoted so spaces survive; %1 is replaced by the clicked link,
                // e.g. "C:\Tools\viewer.exe" "alrivia:abc".
                var commandText = "\"" + commandPath + "\" \"%1\"";
                commandKey.SetValue(string.Empty, commandText);
                commandKey.Close();
            }
        }

        private static void ConfigureDefaultIcon(RegistryKey rootKey, string commandPath)
        {
            var defaultIconKey = rootKey.CreateSubKey("DefaultIcon");

            if (defaultIconKey != null)
            {
                // The full path lets the shell find the file wherever it lies; ",1" selects an
                // icon index within that file.
                defaultIconKey.SetValue(string.Empty, commandPath + ",1");
                defaultIconKey.Close();
            }
        }

        private static void ConfigureShell(RegistryKey rootKey, string commandPath)
        {
            var shellKey = rootKey.CreateSubKey("shell");

            if (shellKey != null)
            {
                var openKey = shellKey.CreateSubKey("open");
                ConfigureCommand(openKey, commandPath);
                openKey.Close();
                shellKey.Close();
            }
        }

        private void ConfigureProtocolHandler(RegistryKey rootKey)
        {
            rootKey.SetValue(string.Empty, GetHandlerProtocolName());
            // The shell only treats the key as a URL scheme when this value exists, and its
            // content is irrelevant.
            rootKey.SetValue("URL Protocol", string.Empty);
            var exeFilePath = GetHandlerExeName();

            ConfigureShell(rootKey, exeFilePath);
            ConfigureDefaultIcon(rootKey, exeFilePath);

            // The caller's key is closed here, so Register must not use subKey after this call.
            rootKey.Close();
        }

        [PrincipalPermission(SecurityAction.Demand, Role = @"BUILTIN\Administrators")]
        private void Unregister()
        {
            var classesKey = Registry.LocalMachine.OpenSubKey(@"Software\Classes\", true);
            var subKeyNames = classesKey?.GetSubKeyNames();

            if ((subKeyNames != null) && subKeyNames.Contains(GetHandlerName()))
            {
                // The whole tree goes, including the command and DefaultIcon subkeys, which a
                // plain DeleteSubKey would refuse.
                classesKey.DeleteSubKeyTree(GetHandlerName());
            }

            classesKey?.Close();
        }
    }
}
