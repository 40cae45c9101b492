/*
 * Backs the window implementing ICacheUpdateCompletedDialog; it derives from WindowBase rather
 * than Window, and only loads its XAML.
 */
using System.CodeDom.Compiler;
using GarteNor.Core;
using DraraRia.ViewModel.View;

namespace GarteNor.Views
{
    /// <summary>
    /// Interaction logic for CacheUpdateCompletedDialog.xaml
    /// </summary>
    public partial class CacheUpdateCompletedDialog : WindowBase, ICacheUpdateCompletedDialog
    {
        public CacheUpdateCompletedDialog()
        {
            InitializeComponent();
        }
    }
}
