using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace ConsoleTests
{
    public class RegisterLiveCadHandlerTests
    {
        /// <summary>
        /// Mono keeps the registry in files under MONO_REGISTRY_PATH: a folder per key, named in lower case,
        /// with the key's values in values.xml. HKLM\Software\Classes exists on every Windows machine, so it is
        /// laid out first. Mono maps the Administrator role to the root group: the test runs as root.
        /// </summary>
        [Fact]
        public void RegistersTheAlriviaUrlProtocol()
        {
            using (var folder = new ProgramFolder("RegisterLiveCadHandler.exe", "RegisterLiveCadHandler.exe.config"))
            {
                var registry = Path.Combine(folder.Folder, "registry");
                var classes = Path.Combine(registry, "LocalMachine", "software", "classes");
                Directory.CreateDirectory(classes);

                var output = folder.Run("RegisterLiveCadHandler.exe", "", "MONO_REGISTRY_PATH", registry);

                Assert.Contains("LiveCAD URL Handler Registered.", output);
                var key = Path.Combine(classes, "alrivia");
                Assert.Equal("", Value(key, "URL Protocol"));
                Assert.Equal("\"" + Path.Combine(folder.Folder, "LiveCadRelay.exe") + "\" \"%1\"",
                    Value(Path.Combine(key, "shell", "open", "command"), ""));
                Assert.Equal(Path.Combine(folder.Folder, "LiveCadRelay.exe") + ",1", Value(Path.Combine(key, "defaulticon"), ""));
            }
        }

        private static string Value(string key, string name)
        {
            return XDocument.Load(Path.Combine(key, "values.xml")).Root.Elements("value")
                .Single(value => (string)value.Attribute("name") == name).Value;
        }
    }
}
