/*
 * Keeps a CaretIndex attached property and a TextBox caret in step both ways. Setting Target
 * subscribes to that box's SelectionChanged, and each selection change writes the box's caret
 * position into CaretIndex on the box itself. Setting CaretIndex moves the caret of the element it
 * is set on, so a binding on CaretIndex both follows and drives the caret.
 */
using System.Windows;
using System.Windows.Controls;

// ReSharper disable once CheckNamespace

namespace GarteNor.Behaviors
{
    public static class ManageTextCaretBehavior
    {
        public static readonly DependencyProperty TargetProperty =
            DependencyProperty.RegisterAttached(
                "Target",
                typeof(TextBox),
                typeof(ManageTextCaretBehavior),
                new PropertyMetadata(null, OnTargetChanged));

        public static readonly DependencyProperty CaretIndexProperty =
            DependencyProperty.RegisterAttached(
                "CaretIndex",
                typeof(int),
                typeof(ManageTextCaretBehavior),
                new PropertyMetadata(0, OnCaretIndexChanged));

        public static int GetCaretIndex(DependencyObject obj)
        {
            return (int)obj.GetValue(CaretIndexProperty);
        }

        public static TextBox GetTarget(DependencyObject obj)
        {
            return (TextBox)obj.GetValue(TargetProperty);
        }

        public static void SetCaretIndex(DependencyObject obj, int value)
        {
            obj.SetValue(CaretIndexProperty, value);
        }

        public static void SetTarget(DependencyObject obj, TextBox value)
        {
            obj.SetValue(TargetProperty, value);
        }
        private static void OnCaretIndexChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            // CaretIndex must sit on a TextBox, because d is cast directly. On any other element
            // the cast throws.
            var target = (TextBox)d;
            target.CaretIndex = (int)e.NewValue;
        }

        private static void OnTargetChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            // Clearing Target to null is ignored, and no handler is removed from the previous box.
            if (e.NewValue == null)
            {
                return;
            }

            var textBox = (TextBox)e.NewValue;

            textBox.SelectionChanged += UpdateCurrentCaretIndex;
        }

        /// <summary>
        /// The index is stored on the sender, which is the box being watched, and not on the
        /// element that holds Target. When these differ, OnCaretIndexChanged then acts on the box
        /// itself.
        /// </summary>
        private static void UpdateCurrentCaretIndex(object sender, RoutedEventArgs e)
        {
            var textBox = (TextBox)sender;

            SetCaretIndex(textBox, textBox.CaretIndex);
        }
    }
}
