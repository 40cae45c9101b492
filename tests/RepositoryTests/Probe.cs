using System;
using System.Configuration;
using System.Reflection;
using Xunit;
public class Probe
{
    [Fact]
    public void P()
    {
        var c = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
        throw new Exception("entry=" + Assembly.GetEntryAssembly()?.Location + " domcfg=" + AppDomain.CurrentDomain.SetupInformation.ConfigurationFile
          + " exe=" + c.FilePath + " agency=" + ConfigurationManager.AppSettings["AgencyId"] + " base=" + AppDomain.CurrentDomain.BaseDirectory);
    }
}
