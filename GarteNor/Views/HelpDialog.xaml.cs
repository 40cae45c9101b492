/*
 * Backs a WPF window that implements IHelpDialog; the constructor only loads the markup defined in
 * its XAML.
 */
using System.CodeDom.Compiler;
using System.Windows;
using DraraRia.ViewModel.View;

namespace GarteNor.Views
{
    /// <summary>
    /// Interaction logic for HelpDialog.xaml
    /// </summary>
    public partial class HelpDialog : Window, IHelpDialog
    {
        public HelpDialog()
        {
            InitializeComponent();
        }
    }
}
