// A plain stand-in for the Windows Runtime, the app's host: only the types and members that
// the app calls. It creates and navigates pages; nothing is drawn and no XAML is loaded.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Windows.ApplicationModel;
using Windows.ApplicationModel.Activation;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Navigation;

namespace Windows.ApplicationModel
{
    public sealed class SuspendingEventArgs
    {
        public SuspendingOperation SuspendingOperation
        {
            get { return new SuspendingOperation(); }
        }
    }

    public sealed class SuspendingOperation
    {
        public SuspendingDeferral GetDeferral()
        {
            return new SuspendingDeferral();
        }
    }

    public sealed class SuspendingDeferral
    {
        /// <summary>
        /// Empty here; on Windows, Complete tells the system the app is ready to be suspended.
        /// </summary>
        public void Complete()
        {
        }
    }
}

namespace Windows.ApplicationModel.Activation
{
    public enum ApplicationExecutionState
    {
        NotRunning,
        Terminated
    }

    public sealed class LaunchActivatedEventArgs
    {
        public ApplicationExecutionState PreviousExecutionState
        {
            // Fixed here; Windows reports the app's actual earlier state, such as Terminated after
            // a suspension.
            get { return ApplicationExecutionState.NotRunning; }
        }

        public string Arguments
        {
            get { return string.Empty; }
        }
    }
}

namespace Windows.UI.Xaml
{
    public abstract class Application
    {
        public event EventHandler<SuspendingEventArgs> Suspending;

        // As when the app's tile is tapped, then the app is closed.
        public static void Start(Func<object, Application> callback)
        {
            Application app = callback(null);
            app.OnLaunched(new LaunchActivatedEventArgs());
            if (app.Suspending != null)
            {
                app.Suspending(app, new SuspendingEventArgs());
            }
        }

        protected virtual void OnLaunched(LaunchActivatedEventArgs args)
        {
        }

        // Generated from App.xaml by the XAML compiler on Windows.
        protected void InitializeComponent()
        {
        }
    }

    public sealed class Window
    {
        static readonly Window _current = new Window();

        public static Window Current
        {
            get { return _current; }
        }

        object _content;

        public object Content
        {
            get { return _content; }
            set { _content = value; }
        }

        public void Activate()
        {
            // Real Activate shows the window; this one prints the shown page's type and needs
            // Content to be a Frame.
            Console.WriteLine("The window shows " + ((Frame)Content).Content.GetType().Name);
        }
    }
}

namespace Windows.UI.Xaml.Controls
{
    public class Page
    {
        object _dataContext;

        public object DataContext
        {
            get { return _dataContext; }
            set { _dataContext = value; }
        }

        protected internal virtual void OnNavigatedTo(NavigationEventArgs e)
        {
        }

        // Generated from the page's XAML by the XAML compiler on Windows.
        protected void InitializeComponent()
        {
        }
    }

    public class Frame
    {
        readonly Stack<Tuple<Type, object>> _entries = new Stack<Tuple<Type, object>>();
        Page _content;

        public object Content
        {
            get { return _content; }
        }

        public bool Navigate(Type sourcePageType, object parameter)
        {
            _entries.Push(Tuple.Create(sourcePageType, parameter));
            Show(_entries.Peek());
            return true;
        }

        public void GoBack()
        {
            _entries.Pop();
            Show(_entries.Peek());
        }

        void Show(Tuple<Type, object> entry)
        {
            _content = (Page)Activator.CreateInstance(entry.Item1);
            _content.OnNavigatedTo(new NavigationEventArgs(entry.Item2));
        }
    }
}

namespace Windows.UI.Xaml.Navigation
{
    public sealed class NavigationEventArgs
    {
        readonly object _parameter;

        internal NavigationEventArgs(object parameter)
        {
            _parameter = parameter;
        }

        public object Parameter
        {
            get { return _parameter; }
        }
    }
}

namespace Windows.UI.Popups
{
    public sealed class MessageDialog
    {
        readonly string _content;

        public MessageDialog(string content)
        {
            _content = content;
        }

        public Task ShowAsync()
        {
            // Windows shows a dialog and completes when it is dismissed; this writes the text to
            // Console and completes at once.
            Console.WriteLine(_content);
            return Task.CompletedTask;
        }
    }
}
