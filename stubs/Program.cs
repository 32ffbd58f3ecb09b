// Stands in for the phone: the start does the phone's part of one navigation, then prints the
// items that the page's list holds, as the phone's screen would show them.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Controls;
using Microsoft.Phone.Controls;

namespace NewsBox
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Navigate(args[0]);
        }

        /// <summary>
        /// Opens the page that a navigation such as "/FhRssListPage.xaml?Feed=..." names, raises
        /// Loaded and runs the page's thread until no asynchronous operation is outstanding.
        /// </summary>
        public static void Navigate(string uri)
        {
            string[] parts = uri.Split('?', 2);
            string pageName = parts[0].TrimStart('/').Replace(".xaml", "");
            Dispatcher dispatcher = new Dispatcher();
            SynchronizationContext.SetSynchronizationContext(dispatcher);
            PhoneApplicationPage page = (PhoneApplicationPage)Activator.CreateInstance(
                typeof(Program).Assembly.GetType("NewsBox." + pageName, true));
            if (parts.Length > 1)
                foreach (string pair in parts[1].Split('&'))
                {
                    string[] keyValue = pair.Split('=', 2);
                    page.NavigationContext.QueryString[keyValue[0]] =
                        keyValue.Length > 1 ? Uri.UnescapeDataString(keyValue[1]) : string.Empty;
                }
            page.RaiseLoaded();
            dispatcher.Run();
            foreach (FieldInfo field in page.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                                                     .Where(f => f.FieldType == typeof(ListBox)))
                foreach (object item in ((ListBox)field.GetValue(page)).ItemsSource)
                    Console.WriteLine(string.Join(", ", item.GetType().GetProperties()
                                                            .Select(p => p.Name + ": " + p.GetValue(item))));
        }

        /// <summary>
        /// The page's thread: runs posted callbacks on the calling thread, as the phone's dispatcher does.
        /// </summary>
        class Dispatcher : SynchronizationContext
        {
            readonly BlockingCollection<Action> callbacks = new BlockingCollection<Action>();
            int outstanding;

            public override void Post(SendOrPostCallback d, object state)
            {
                callbacks.Add(() => d(state));
            }

            public override void OperationStarted()
            {
                Interlocked.Increment(ref outstanding);
            }

            public override void OperationCompleted()
            {
                Post(_ => Interlocked.Decrement(ref outstanding), null);
            }

            public void Run()
            {
                while (Volatile.Read(ref outstanding) > 0 || callbacks.Count > 0)
                    callbacks.Take()();
            }
        }
    }
}
