/*
 * Attached property that runs an ICommand with a text box's full text on every text change.
 * Setting it from null to a command subscribes to TextChanged, and setting it back to null
 * unsubscribes. Attaching it to anything other than a TextBoxBase throws
 * InvalidOperationException.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Zensaro.AnalysisApplication.Infrastructure
{
	public class ExtendedTextBox
	{
		public static void SetTextChanged(DependencyObject target, ICommand value)
		{
			target.SetValue(TextChangedProperty, value);
		}

		public static readonly DependencyProperty TextChangedProperty =
			DependencyProperty.RegisterAttached("TextChanged", typeof(ICommand), typeof(ExtendedTextBox), new FrameworkPropertyMetadata(null, new PropertyChangedCallback(TextContentChanged)));

		static void TextContentChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
		{
			TextBoxBase textbox = target as TextBoxBase;
			if (textbox == null)
			{
				throw new InvalidOperationException(ConstResource.ElementIsNull);
			}
			// Replacing one command with another leaves the single subscription in place; the
			// handler reads the current command when text changes.
			if (e.NewValue != null && e.OldValue == null)
			{
				textbox.TextChanged += new TextChangedEventHandler(element_TextChanged);
			}
			else if (e.NewValue == null && e.OldValue != null)
			{
				// Removal with a new delegate instance works because delegates compare equal by
				// target and method.
				textbox.TextChanged -= new TextChangedEventHandler(element_TextChanged);
			}
		}

		private static void element_TextInput(object sender, TextCompositionEventArgs e)
		{
			TextBoxBase textbox = (TextBoxBase)sender;
			ICommand command = (ICommand)textbox.GetValue(TextChangedProperty);
			command.Execute(((TextBox)sender).Text);
		}

		private static void element_TextChanged(object sender, TextChangedEventArgs e)
		{
			TextBoxBase textbox = (TextBoxBase)sender;
			ICommand command = (ICommand)textbox.GetValue(TextChangedProperty);
			// Runs on each TextChanged, so every keystroke or programmatic edit executes the
			// command with the whole current text.
			command.Execute(((TextBox)sender).Text);
		}
	}
}
