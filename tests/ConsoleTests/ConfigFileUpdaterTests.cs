/*
 * Runs ConfigFileUpdater.exe in a temporary folder next to a GarteNor.exe.config and compares the
 * rewritten file with the exact expected text.
 */
using System.IO;
using Xunit;

namespace ConsoleTests
{
    public class ConfigFileUpdaterTests
    {
        [Fact]
        public void RewritesTheConfigFileBesideIt()
        {
            using (var folder = new ProgramFolder("ConfigFileUpdater.exe"))
            {
                var config = Path.Combine(folder.Folder, "GarteNor.exe.config");
                // The input is joined with "\n" and has no final newline, so the trailing "" in
                // the expected text checks that the rewrite adds one.
                File.WriteAllText(config, string.Join("\n",
                    "<configuration>",
                    "  <system.web>",
                    "    <trust level=\"Full\" />",
                    "    <webControls clientScriptsLocation=\"/scripts/\" />",
                    "  </system.web>",
                    "  <bindingRedirect oldVersion=\"0.0.0.0-9.0.0.0\" newVersion=\"9.0.0.0\" />",
                    "  <add key=\"AgencyId\" value=\"9.0.0.0\" />",
                    "</configuration>"));

                folder.Run("ConfigFileUpdater.exe", "");

                Assert.Equal(string.Join("\n",
                    "<configuration>",
                    "  <bindingRedirect oldVersion=\"0.0.0.0-10.0.0.0\" newVersion=\"10.0.0.0\" />",
                    "  <add key=\"AgencyId\" value=\"9.0.0.0\" />",
                    "</configuration>",
                    ""), File.ReadAllText(config));
            }
        }
    }
}
