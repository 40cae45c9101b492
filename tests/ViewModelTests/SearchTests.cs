/*
 * Runs searches against address points loaded into the app. It covers paging through many results,
 * a query that narrows to one match, a no-match query, a common-name entry read from
 * CommonNames.txt, and which source wins for search layer settings.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DraraRia.ViewModel.Factory;
using DraraRia.ViewModel.Map.Loader;
using DraraRia.ViewModel.Search;
using DraraRia.ViewModel.View;
using Esri.ArcGISRuntime.Layers;
using ViewModelTests.Helpers;
using Xunit;

namespace ViewModelTests
{
    public class SearchTests
    {
        /// <summary>
        /// Each call creates a new main view and a search view model bound to it.
        /// </summary>
        private static ISearchViewModel CreateSearch(TestApp app) =>
            app.Resolve<ISearchViewModelFactory>().Create(app.Resolve<IViewFactory>().Create<IMainView>());

        [Fact]
        public void TypedQueryIsSearchedPagedAndChosen()
        {
            using (var app = new TestApp())
            {
                // Twelve MAIN ST points and one OAK AVE point, so a MAIN ST query matches twelve.
                app.LoadAddressPoints(Enumerable.Range(1, 12).Select(n => n + "|N|MAIN|ST|TOWN").Concat(new[] { "5||OAK|AVE|TOWN" }).ToArray());
                var search = CreateSearch(app);

                search.SearchQueryString = "main st.";
                search.InitiateSearchCommand.Execute(null);

                // The query is rewritten in upper case without the period.
                Assert.Equal("MAIN ST", search.SearchQueryString);
                Assert.Equal("12 Results Found:", search.ResultCountText);
                // With ten results per page, as the page-1 count below shows, 12 results make two
                // pages.
                Assert.Equal("Page 1 of 2", search.PageNumberText);
                Assert.Equal("1 N MAIN ST", search.SearchResults.First().DisplayField1);
                // Several matches open a list dialog whose DataContext is the search view model.
                var dialog = app.Views.Single(v => v.DataContext == search);
                Assert.True(dialog.IsVisible);

                search.NextResultCommand.Execute(null);
                search.NextResultCommand.Execute(null);
                search.PreviousResultCommand.Execute(null);
                // Two steps forward and one back from the first entry leave index 1.
                Assert.Equal(1, search.SelectedIndex);
                search.SelectedIndex = 9;
                // Index 9 is the last entry on page 1, so moving to the next result is disabled
                // and the next-page command is used instead.
                Assert.False(search.NextResultCommand.CanExecute(null));
                search.NextPageCommand.Execute(null);
                Assert.Equal("Page 2 of 2", search.PageNumberText);
                Assert.Equal(new[] { "11 N MAIN ST", "12 N MAIN ST" }, search.SearchResults.Select(r => r.DisplayField1));
                Assert.False(search.NextPageCommand.CanExecute(null));
                // Page 2 holds two results, so one step is allowed and then moving on is disabled
                // again.
                Assert.True(search.NextResultCommand.CanExecute(null));
                search.NextResultCommand.Execute(null);
                Assert.False(search.NextResultCommand.CanExecute(null));
                search.PreviousPageCommand.Execute(null);
                Assert.Equal(10, search.SearchResults.Count);

                // Choosing the third entry sets the selected address and closes the list dialog.
                search.ShowResultOnMapCommand.Execute(search.SearchResults[2]);

                // The address is shown as tilde-separated fields, with the last two empty for this
                // point.
                Assert.Equal("3 N MAIN ST ~ TOWN ~  ~ ", search.SelectedAddress);
                Assert.True(dialog.IsClosed);
            }
        }

        [Fact]
        public void SingleResultBecomesCurrentWithoutTheList()
        {
            using (var app = new TestApp())
            {
                app.LoadAddressPoints("3|N|MAIN|ST|TOWN", "4|N|MAIN|ST|TOWN");
                var search = CreateSearch(app);

                // Mixed case and the comma still narrow the query to exactly one of the two
                // points.
                search.SearchQueryString = "3 N Main St, Town";
                search.InitiateSearchCommand.Execute(null);

                Assert.Equal("3 N MAIN ST ~ TOWN ~  ~ ", search.SelectedAddress);
                Assert.Equal(string.Empty, search.SearchQueryString);
                // A single match opens no list dialog and clears the query.
                Assert.DoesNotContain(app.Views, v => v.DataContext == search);

                var changed = new List<string>();
                search.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
                search.SearchQueryString = "9 N MAIN ST";
                search.InitiateSearchCommand.Execute(null);
                // A query with no match raises a ShowNoResults change.
                Assert.Contains("ShowNoResults", changed);
            }
        }

        [Fact]
        public void CommonNameFromTargetMapFolderIsFoundShownAgainAndLeadsToItsAddress()
        {
            using (var app = new TestApp())
            {
                app.LoadAddressPoints("3|N|MAIN|ST|TOWN");
                // Each line of CommonNames.txt pairs a name with an address, separated by a
                // semicolon.
                File.WriteAllText(Path.Combine(app.Folder("TargetMaps"), "CommonNames.txt"), "City Park;3 N MAIN ST,TOWN\n");
                var search = CreateSearch(app);

                // A query starting with @ returns the matching common-name entry.
                search.SearchQueryString = "@city";
                search.InitiateSearchCommand.Execute(null);

                var park = search.SearchResults.Single();
                Assert.Equal("City Park", park.DisplayField1);
                var dialog = app.Views.Single(v => v.DataContext == search);
                search.CloseCommand.Execute(null);
                Assert.True(dialog.IsClosed);
                search.ShowCachedSearchCommand.Execute(null);
                // ShowCachedSearch opens a new dialog on the same results, so the newest such view
                // is the one checked.
                Assert.True(app.Views.Last(v => v.DataContext == search).IsVisible);

                search.ShowResultOnMapCommand.Execute(park);

                // Choosing the common-name entry makes its address point the current result and
                // shows the name in upper case.
                Assert.Equal("3 N MAIN ST", search.CurrentSearchResult.DisplayField1);
                Assert.Equal("CITY PARK", search.CommonNameDisplayText);
                search.SearchQueryString = "OAK";
                search.ClearSearchQueryCommand.Execute(null);
                Assert.Equal(string.Empty, search.SearchQueryString);
            }
        }

        [Fact]
        public void LayerSettingsComeFromTheProfileBeforeTheSettingsFile()
        {
            using (var app = new TestApp())
            {
                // The profile sets only the house number field of the AddressPoints layer, to NUM.
                File.WriteAllText(Path.Combine(app.Root, "Profiles", "A1.P1.json"), "{\"Name\":\"P1\",\"GisDataLayers\":[{\"GisDataLayerId\":" +
                    "\"AddressPoints\",\"SearchLayerSettings\":{\"HouseNumberFieldName\":\"NUM\"}}]}");
                var loader = app.Resolve<ISearchLayerSettingsLoader>();

                Assert.Equal("NUM", loader.GetAddressPointSearchSettings(new FeatureLayer { ID = "AddressPoints" }).HouseNumberFieldName);
                // A layer id not named in the profile falls back to HOUSENUM.
                Assert.Equal("HOUSENUM", loader.GetAddressPointSearchSettings(new FeatureLayer { ID = "Parcels" }).HouseNumberFieldName);
                // Intersection settings are still returned although the profile gives none.
                Assert.NotNull(loader.GetIntersectionSearchLayerSettings(new FeatureLayer { ID = "AddressPoints" }));
            }
        }
    }
}
