/*
 * Gives a TextBox keyboard focus once it loads. Setting KeyboardFocusTarget adds a Loaded handler
 * to the given box, and that handler calls Focus. Waiting for Loaded means the box is in the
 * visual tree when it asks for focus.
 */
using System.Windows;
using System.Windows.Controls;

namespace GarteNor.Behaviors
{
    public class SetInitialKeyboardFocusBehavior
    {
        public static readonly DependencyProperty KeyboardFocusTargetProperty =
            DependencyProperty.RegisterAttached(
                "KeyboardFocusTarget",
                typeof(TextBox), typeof(SetInitialKeyboardFocusBehavior),
                new PropertyMetadata(null, OnKeyboardFocusTargetChanged));

        public static TextBox GetKeyboardFocusTarget(DependencyObject obj)
        {
            return (TextBox)obj.GetValue(KeyboardFocusTargetProperty);
        }

        public static void SetKeyboardFocusTarget(DependencyObject obj, TextBox value)
        {
            obj.SetValue(KeyboardFocusTargetProperty, value);
        }
        /// <summary>
        /// The handler goes on the value, not on d, and a null value throws. Each non-null set adds
        /// another handler.
        /// </summary>
        private static void OnKeyboardFocusTargetChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            ((TextBox)e.NewValue).Loaded += Target_Loaded;
        }

        /// <summary>
        /// Loaded can be raised again, for example after the box is removed and re-added, so focus
        /// is requested each time.
        /// </summary>
        private static void Target_Loaded(object sender, RoutedEventArgs e)
        {
            ((TextBox)sender).Focus();
        }
    }
}
