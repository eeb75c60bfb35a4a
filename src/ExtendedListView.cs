namespace Zensaro.AnalysisApplication.Infrastructure
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Media;

    /// <summary>
    /// Extended ListView
    /// </summary>
    public static class ExtendedListView
    {
        /// <summary>
        /// selection ChangedProperty
        /// </summary>
        public static readonly DependencyProperty SelectionChangedProperty =
            DependencyProperty.RegisterAttached(
                "SelectionChanged",
                typeof(ICommand),
                typeof(ExtendedListView),
                new FrameworkPropertyMetadata(SelectedItemChanged));

        /// <summary>
        /// MouseDoubleClick Property
        /// </summary>
        public static readonly DependencyProperty MouseDoubleClickProperty =
            DependencyProperty.RegisterAttached(
                "MouseDoubleClick",
                typeof(ICommand),
                typeof(ExtendedListView),
                new FrameworkPropertyMetadata(null,
                ItemMouseDoubleClick));

        /// <summary>
        /// MouseClickProperty
        /// </summary>
        public static readonly DependencyProperty MouseClickProperty =
            DependencyProperty.RegisterAttached(
                "MouseClick",
                typeof(ICommand),
                typeof(ExtendedListView),
                new FrameworkPropertyMetadata(null,
                ItemMouseClick));

        /// <summary>
        /// set method
        /// </summary>
        /// <param name="target">SelectionChanged</param>
        /// <param name="value">value</param>
        public static void SetSelectionChanged(DependencyObject target, ICommand value)
        {
            target.SetValue(SelectionChangedProperty, value);
        }

        /// <summary>
        /// Is for selected item changed.
        /// </summary>
        /// <param name="target">target</param>
        /// <param name="e">event args</param>
        private static void SelectedItemChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)//the event handler that will be called when the property changes
        {
            var element = target as Selector;
            // Unlike the click attachments, a target that is not a Selector throws here rather
            // than being ignored.
            if (element == null)
            {
                throw new InvalidOperationException(ConstResource.ElementIsNull);
            }
                
            // The handler is added only when a command is first set and removed only when it is
            // cleared. Swapping commands keeps one subscription, and the handler reads the current
            // command each time.
            if ((e.NewValue != null) && (e.OldValue == null))
            {
                element.SelectionChanged += element_SelectionChanged;
            }
            else if ((e.NewValue == null) && (e.OldValue != null))
            {
                element.SelectionChanged -= element_SelectionChanged;
            }

        }

        /// <summary>
        /// Is for selection changed event.
        /// </summary>
        /// <param name="sender">   sender</param>
        /// <param name="e"> SelectionChangedEventArgs</param>
        private static void element_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var element = (UIElement)sender;
            var command = (ICommand)element.GetValue(SelectionChangedProperty);
            // The sender must be a ListBox (ListView qualifies); the command gets the
            // SelectedItems collection rather than a single item.
            command.Execute(((ListBox)sender).SelectedItems);
        }

        /// <summary>
        /// set method
        /// </summary>
        /// <param name="target">target</param>
        /// <param name="value">value</param>
        public static void SetMouseDoubleClick(DependencyObject target, ICommand value)
        {
            target.SetValue(MouseDoubleClickProperty, value);
        }

        /// <summary>
        /// Is for item mouse double click.
        /// </summary>
        /// <param name="target">target</param>
        /// <param name="e">event args</param>
        private static void ItemMouseDoubleClick(DependencyObject target, DependencyPropertyChangedEventArgs e)//the event handler that will be called when the property changes
        {
            var element = target as Selector;
            if (element != null)
            {
                if ((e.NewValue != null) && (e.OldValue == null))
                {
                    element.MouseDoubleClick += element_MouseDoubleClick;
                }
                else if ((e.NewValue == null) && (e.OldValue != null))
                {
                    element.MouseDoubleClick -= element_MouseDoubleClick;
                }
            }

        }

        /// <summary>
        /// Is for mouse double click event.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private static void element_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Walks up from the element actually clicked; double-clicks that land outside any
            // ListViewItem, such as on empty space or a scrollbar, are ignored.
            var listViewItem = (DependencyObject)e.OriginalSource;
            while ((listViewItem != null) && !(listViewItem is ListViewItem))
                listViewItem = VisualTreeHelper.GetParent(listViewItem);

            if (listViewItem == null)
                return;

            var element = sender as Selector;
            if (element != null)
            {
                // Skipped while a column header holds the mouse capture, so double-clicking a
                // header or its resize grip runs no command.
                if (e.MouseDevice.Captured is GridViewColumnHeader)
                {
                    return;
                }
                var command = (ICommand)element.GetValue(MouseDoubleClickProperty);
                // Runs with the current SelectedItem; CanExecute is not consulted.
                command.Execute(element.SelectedItem);
            }
        }

        /// <summary>
        /// set method
        /// </summary>
        /// <param name="target">target</param>
        /// <param name="value">value</param>
        public static void SetMouseClick(DependencyObject target, ICommand value)
        {
            target.SetValue(MouseClickProperty, value);
        }

        /// <summary>
        /// Is for item mouse click.
        /// </summary>
        /// <param name="target">target</param>
        /// <param name="e">event args</param>
        private static void ItemMouseClick(DependencyObject target, DependencyPropertyChangedEventArgs e)//the event handler that will be called when the property changes
        {
            // Non-Selector targets are ignored here, as for the double-click attachment.
            var element = target as Selector;
            if (element != null)
            {
                if ((e.NewValue != null) && (e.OldValue == null))
                {
                    // Bound to MouseLeftButtonDown with the same add-on-set, remove-on-clear rule.
                    element.MouseLeftButtonDown += element_MouseClick;
                }
                else if ((e.NewValue == null) && (e.OldValue != null))
                {
                    element.MouseLeftButtonDown -= element_MouseClick;
                }
            }

        }

        /// <summary>
        /// Is for mouse click event.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private static void element_MouseClick(object sender, MouseEventArgs e)
        {
            var element = sender as Selector;
            if (element != null)
            {
                // Clicks while a column header holds the mouse capture run no command.
                if (e.MouseDevice.Captured is GridViewColumnHeader)
                {
                    return;
                }
                var command = (ICommand)element.GetValue(MouseClickProperty);
                // Runs with SelectedItem as it stands when the button goes down.
                command.Execute(element.SelectedItem);
            }
        }
    }
}
