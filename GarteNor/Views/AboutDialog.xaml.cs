/*
 * Backs a WPF window that implements IAboutDialog, adding no behavior beyond loading its XAML.
 */
using System.CodeDom.Compiler;
using System.Windows;
using DraraRia.ViewModel.View;

namespace GarteNor.Views
{
    /// <summary>
    /// Interaction logic for AboutDialog.xaml
    /// </summary>
    public partial class AboutDialog : Window, IAboutDialog
    {
        public AboutDialog()
        {
            InitializeComponent();
        }
    }
}
