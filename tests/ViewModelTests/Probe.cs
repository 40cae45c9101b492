using System;
using System.Reflection;
using Xunit;
public class Probe
{
    [Fact]
    public void P()
    {
        var c = new GalaSoft.MvvmLight.CommandWpf.RelayCommand(() => Console.WriteLine("ran"));
        c.Execute(null);
        throw new Exception("entry=" + Assembly.GetEntryAssembly()?.Location + " canexec=" + c.CanExecute(null));
    }
}
