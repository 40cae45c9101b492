/*
 * Backs a WPF window implementing IInvalidLicenseDialog, whose constructor does nothing but load
 * its XAML markup.
 */
using System.Windows;
using DraraRia.ViewModel.View;

namespace GarteNor.Views
{
    /// <summary>
    /// Interaction logic for InvalidLicenseDialog.xaml
    /// </summary>
    public partial class InvalidLicenseDialog : Window, IInvalidLicenseDialog
    {
        public InvalidLicenseDialog()
        {
            InitializeComponent();
        }
    }
}
