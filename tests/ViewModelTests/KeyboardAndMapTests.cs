/*
 * Checks the on-screen keyboard and map scale view models built through the app's container, and
 * how they change a shared search view model and scale provider. The keyboard edits the search
 * query at its caret. The map's zoom commands drive the scale provider and hide the keyboard.
 */
using DraraRia.Model.Search.Process;
using DraraRia.ViewModel.Factory;
using DraraRia.ViewModel.Map.Infrastructure;
using DraraRia.ViewModel.Search;
using DraraRia.ViewModel.View;
using Esri.ArcGISRuntime.Geometry;
using ViewModelTests.Helpers;
using Xunit;

namespace ViewModelTests
{
    public class KeyboardAndMapTests
    {
        /// <summary>
        /// Each call creates a new main view and a search view model bound to it.
        /// </summary>
        private static ISearchViewModel CreateSearch(TestApp app) =>
            app.Resolve<ISearchViewModelFactory>().Create(app.Resolve<IViewFactory>().Create<IMainView>());

        [Fact]
        public void KeysEditTheQueryAtTheCaretAndVisibilityIsSet()
        {
            using (var app = new TestApp())
            {
                var search = CreateSearch(app);
                var keyboard = app.Resolve<IKeyboardViewModelFactory>().Create(search, app.Messenger);

                keyboard.EnterKeystrokeCommand.Execute("1");
                keyboard.EnterKeystrokeCommand.Execute("2");
                // After "1" and "2" the query is "12" with the caret at 2. Moving the caret to 1
                // makes "5" go between them, giving "152" with the caret at 2.
                search.CaretIndex = 1;
                keyboard.EnterKeystrokeCommand.Execute("5");
                Assert.Equal("152", search.SearchQueryString);
                Assert.Equal(2, search.CaretIndex);

                // Backspace removes the character before the caret, here the "5" at index 1, and
                // moves the caret back to 1.
                keyboard.BackspaceCommand.Execute(null);
                Assert.Equal("12", search.SearchQueryString);
                Assert.Equal(1, search.CaretIndex);

                keyboard.SetKeyboardVisibilityCommand.Execute(false);
                Assert.False(keyboard.ShowOnScreenKeyboard);
                keyboard.SetKeyboardVisibilityCommand.Execute(true);
                Assert.True(keyboard.ShowOnScreenKeyboard);
            }
        }

        [Fact]
        public void ZoomStaysWithinTheScaleLimitsAndRecenterSetsTheCenter()
        {
            using (var app = new TestApp())
            {
                var keyboard = app.Resolve<IKeyboardViewModelFactory>().Create(CreateSearch(app), app.Messenger);
                var provider = app.Resolve<IMapScaleProviderFactory>().Create(app.Messenger);
                var map = app.Resolve<IMapScaleViewModelFactory>().Create(provider, app.Messenger, keyboard);

                map.ZoomToScaleCommand.Execute(1000.0);
                Assert.Equal(1000, provider.CurrentScale);
                Assert.Equal(1000, map.ZoomLevel);
                // Zooming hides the on-screen keyboard.
                Assert.False(keyboard.ShowOnScreenKeyboard);
                map.ZoomInCommand.Execute(null);
                // Zooming in halves the scale, 1000 becoming 500.
                Assert.Equal(500, map.ZoomLevel);
                map.ZoomToScaleCommand.Execute(200.0);
                map.ZoomInCommand.Execute(null);
                // Halving 200 would give 100, but the expected 141 shows the result held at a
                // lower bound.
                Assert.Equal(141, provider.CurrentScale);
                map.ZoomToScaleCommand.Execute(6000000.0);
                map.ZoomOutCommand.Execute(null);
                // Doubling 6,000,000 would give 12,000,000, but the expected 9,244,672 shows an
                // upper bound.
                Assert.Equal(9244672, provider.CurrentScale);

                var point = new MapPoint(-82.5, 39.7);
                map.RecenterMapCommand.Execute(new AddressPointSearchResult { Geometry = point });
                // The same MapPoint instance becomes the center, not a copy.
                Assert.Same(point, map.CenterPoint);
            }
        }
    }
}
