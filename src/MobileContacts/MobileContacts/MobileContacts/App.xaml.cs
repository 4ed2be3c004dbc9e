using System;
using Windows.ApplicationModel;
using Windows.ApplicationModel.Activation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Navigation;

namespace MobileContacts
{
    public sealed partial class App : Application
    {
        public App()
        {
            this.InitializeComponent();
            this.Suspending += OnSuspending;
        }

        /// <summary>
        /// Runs on every launch activation. An existing Frame means the app is already running, so
        /// only window activation is repeated.
        /// </summary>
        protected override void OnLaunched(LaunchActivatedEventArgs args)
        {
            Frame frame = Window.Current.Content as Frame;

            // Do not repeat app initialization when the Window already has content,
            // just ensure that the window is active
            if (frame == null)
            {
                // Create a Frame to act as the navigation context and navigate to the first page
                frame = new Frame();
                if (args.PreviousExecutionState == ApplicationExecutionState.Terminated)
                {
                }

                // Place the frame in the current Window
                Window.Current.Content = frame;
            }

            // An existing or restored navigation stack keeps its page. MainPage is created only
            // when the frame is empty, and it receives the launch arguments.
            if (frame.Content == null)
            {
                // When the navigation stack isn't restored navigate to the first page,
                // configuring the new page by passing required information as a navigation
                // parameter
                if (!frame.Navigate(typeof(MainPage), args.Arguments))
                {
                    throw new Exception("Failed to create initial page");
                }
            }
            // Ensure the current window is active
            Window.Current.Activate();
        }

        void OnSuspending(object sender, SuspendingEventArgs e)
        {
            // Any state saving must happen between taking the deferral and calling Complete, or
            // suspension may proceed before it finishes.
            var deferral = e.SuspendingOperation.GetDeferral();
            deferral.Complete();
        }
    }
}
