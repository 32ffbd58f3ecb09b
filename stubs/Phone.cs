// Stands in for the Windows Phone and its Silverlight runtime, with only what the pages and
// their generated partial classes use. MessageBox and GoBack write to the console as the phone's screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Navigation;

namespace System.Windows
{
    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public static class MessageBox
    {
        public static void Show(string messageBoxText)
        {
            Console.WriteLine(messageBoxText);
        }
    }
}

namespace System.Windows.Controls
{
    public class Grid
    {
    }

    public class StackPanel
    {
    }

    public class TextBlock
    {
    }

    public class ListBox
    {
        public IEnumerable ItemsSource { get; set; }
    }
}

namespace System.Windows.Ink
{
}

namespace System.Windows.Media.Animation
{
}

namespace System.Windows.Navigation
{
    public class NavigationContext
    {
        public IDictionary<string, string> QueryString { get; } = new Dictionary<string, string>();
    }

    public class NavigationService
    {
        public void GoBack()
        {
            Console.WriteLine("Going back");
        }
    }
}

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage
    {
        public NavigationContext NavigationContext { get; } = new NavigationContext();
        public NavigationService NavigationService { get; } = new NavigationService();
        public event RoutedEventHandler Loaded;

        internal void RaiseLoaded()
        {
            Loaded?.Invoke(this, new RoutedEventArgs());
        }
    }
}
