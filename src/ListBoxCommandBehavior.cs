/*
 * Defines an attached ICommand property that, set on a Selector such as a ListBox, runs the
 * command with the selected item on each selection change. Its change callback hooks
 * SelectionChanged when a command is first set and unhooks it when the command is cleared.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Zensaro.AnalysisApplication.Infrastructure
{
    /// <summary>
    /// ListBoxCommandBehavior
    /// </summary>
    public class ListBoxCommandBehavior
    {
        /// <summary>
        /// ListBoxItemSelectedProperty
        /// </summary> //ListBoxItemSelected
        public static readonly DependencyProperty ListBoxItemSelectedProperty =
            DependencyProperty.RegisterAttached(
                "ListBoxItemSelected",
                typeof(ICommand),
                typeof(ListBoxCommandBehavior),
                new FrameworkPropertyMetadata(null,
                ListBoxItemSelectedChanged));

        //...set method
        public static void SetListBoxItemSelected(DependencyObject target, ICommand value)
        {
            target.SetValue(ListBoxItemSelectedProperty, value);
        }//SetListBoxItemSelected

        //...the event handler that will be called when the property changes


        private static void ListBoxItemSelectedChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            // A target that is not a Selector is ignored without error, so setting the property
            // there has no effect.
            var element = target as Selector;
            if (element != null)
            {
                // Subscribing only on the change from null to a command keeps one handler per
                // element; swapping one command for another keeps that subscription, which reads
                // the new command when the event fires.
                if ((e.NewValue != null) && (e.OldValue == null))
                {
                    element.SelectionChanged += Element_SelectionChanged;
                }//if
                else if ((e.NewValue == null) && (e.OldValue != null))
                {
                    element.SelectionChanged -= Element_SelectionChanged;
                }//else
            }//if

        }//ListBoxItemSelectedChanged

        private static void Element_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var element = sender as Selector;
            if (element != null)
            {
                // The command is read at each event, so the current value is used; Execute runs
                // without a CanExecute test, and SelectedItem is null once the selection is
                // cleared.
                var command = (ICommand)element.GetValue(ListBoxItemSelectedProperty);
                command.Execute(element.SelectedItem);
            }//if

        }//Element_SelectionChanged

    }//class ListBoxCommandBehavior
}
