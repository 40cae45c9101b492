/*
 * Checks that choosing a search result loads its target maps and additional info text from a
 * TargetMaps subfolder named after the address. The results appear in the target map list command
 * and the additional info view model.
 */
using System.IO;
using System.Linq;
using DraraRia.ViewModel.Factory;
using DraraRia.ViewModel.TargetMaps;
using DraraRia.ViewModel.View;
using ViewModelTests.Helpers;
using Xunit;

namespace ViewModelTests
{
    public class TargetMapsTests
    {
        [Fact]
        public void ChosenResultBringsItsTargetMapsAndInfoText()
        {
            using (var app = new TestApp())
            {
                app.LoadAddressPoints("3|N|MAIN|ST|TOWN");
                // The folder name joins the street and the town with a tilde.
                var folder = app.Folder(Path.Combine("TargetMaps", "3 N MAIN ST~TOWN"));
                File.WriteAllText(Path.Combine(folder, "Floor Plan.pdf"), "pdf");
                // The trailing line break must be trimmed from the info text.
                File.WriteAllText(Path.Combine(folder, "INFO.TXT"), "Gate code 1234\r\n");
                var mainView = app.Resolve<IViewFactory>().Create<IMainView>();
                var search = app.Resolve<ISearchViewModelFactory>().Create(mainView);
                var info = app.Resolve<IAdditionalInfoViewModelFactory>().Create();
                var service = app.Resolve<ITargetMapsServiceFactory>().Create(info);
                var showList = app.Resolve<IShowTargetMapListCommandFactory>().Create(service, mainView);

                search.SearchQueryString = "3 N MAIN ST";
                search.InitiateSearchCommand.Execute(null);

                Assert.Equal("Gate code 1234", info.CurrentAdditionalInfoText);
                // The list command is enabled once the chosen result has maps.
                Assert.True(showList.CanExecute(null));
                showList.Execute(null);
                var list = (ITargetMapListViewModel)app.Views.Last().DataContext;
                // The listed name drops the file extension.
                Assert.Equal(new[] { "Floor Plan" }, list.SearchResults.Select(m => m.DisplayName));
                Assert.Equal("1 Results Found:", list.ResultCountText);
            }
        }
    }
}
