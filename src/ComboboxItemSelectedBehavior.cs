/*
 * Attached property that runs an ICommand whenever a Selector's selection changes. Setting the
 * property from null to a command subscribes to SelectionChanged, and setting it back to null
 * unsubscribes. Replacing one command with another keeps the existing subscription, because the
 * handler reads the current command at event time. Targets that are not Selectors are ignored
 * without error.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;

namespace Zensaro.AnalysisApplication.Infrastructure
{
	public static class ComboboxItemSelectedBehavior
	{
		public static void SetComboboxItemSelected(DependencyObject target, ICommand value)
		{
			target.SetValue(ComboboxItemSelectedProperty, value);
		}

		public static DependencyProperty ComboboxItemSelectedProperty =
			DependencyProperty.RegisterAttached("ComboboxItemSelected", typeof(ICommand), typeof(ComboboxItemSelectedBehavior),
			new FrameworkPropertyMetadata(null,
				new PropertyChangedCallback(ComboboxItemSelectedChanged)));

		private static void ComboboxItemSelectedChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
		{
			Selector item = target as Selector;
			if (item != null)
			{
				// Only null-to-command and command-to-null transitions change the subscription, so
				// swapping commands never subscribes twice.
				if (e.NewValue != null && e.OldValue == null)
				{
					item.SelectionChanged += element_SelectionChanged;
				}
				else if (e.NewValue == null && e.OldValue != null)
				{
					item.SelectionChanged -= element_SelectionChanged;
				}
			}
		}

		private static void element_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			Selector box = sender as Selector;
			if (box != null)
			{
				ICommand command = (ICommand)box.GetValue(ComboboxItemSelectedProperty);
				// Passes SelectedItem, which is null when the selection is cleared, directly to
				// Execute.
				command.Execute(box.SelectedItem);
			}
		}
	}
}
