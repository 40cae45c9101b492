/*
 * Opens an on-screen keyboard when a TextBox is clicked. The attached IShowOnScreenKeyboard value
 * is read at click time, and its ShowOnScreenKeyboard flag is set to true.
 */
using System.Windows;
using System.Windows.Controls;
using DraraRia.ViewModel.Keyboard;

namespace GarteNor.Behaviors
{
    public static class ShowKeyboardOnClickBehavior
    {
        public static readonly DependencyProperty ShowOnScreenKeyboardProperty =
            DependencyProperty.RegisterAttached("ShowOnScreenKeyboard",
                typeof(IShowOnScreenKeyboard),
                typeof(ShowKeyboardOnClickBehavior),
                new PropertyMetadata(null, OnShowOnScreenKeyboardChanged));

        public static IShowOnScreenKeyboard GetShowOnScreenKeyboard(DependencyObject obj)
        {
            return (IShowOnScreenKeyboard)obj.GetValue(ShowOnScreenKeyboardProperty);
        }

        public static void SetShowOnScreenKeyboard(DependencyObject obj, IShowOnScreenKeyboard value)
        {
            obj.SetValue(ShowOnScreenKeyboardProperty, value);
        }

        /// <summary>
        /// Must be attached to a TextBox. Null is ignored. The first non-null value adds the
        /// handler, which reads the current value at each click.
        /// </summary>
        private static void OnShowOnScreenKeyboardChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            // Only a change from null to non-null subscribes. A→B changes the value that later
            // clicks read, without adding a handler. A→null→C subscribes a second time, so one
            // click sets the flag twice.
            if (e.NewValue == null || e.OldValue != null)
            {
                return;
            }

            var textBox = (TextBox)d;

            // PreviewMouseLeftButtonUp tunnels down before the TextBox processes the click, so the
            // handler still runs when the box itself handles the mouse up.
            textBox.PreviewMouseLeftButtonUp += (s, args) =>
            {
                // Reading the property at click time means a replacement value set after
                // subscribing is still used, and a null value makes the click do nothing.
                var showOnScreenKeyboard = GetShowOnScreenKeyboard(textBox);
                if (showOnScreenKeyboard != null) ShowKeyboard(showOnScreenKeyboard);
            };
        }
        private static void ShowKeyboard(IShowOnScreenKeyboard showOnScreenKeyboard)
        {
            showOnScreenKeyboard.ShowOnScreenKeyboard = true;
        }
    }
}
