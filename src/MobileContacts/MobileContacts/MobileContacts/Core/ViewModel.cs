/*
 * Base for page view models. It provides navigation on the window's root Frame, a back command
 * that goes back in that frame, and Facebook login through a mobile service client. The logged-in
 * user is kept in a static field, so every view model instance shares it.
 */
using MobileContacts.Core;
using Microsoft.WindowsAzure.MobileServices;
using System;
using System.Threading.Tasks;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;


namespace MobileContacts.Core
{
    public abstract class ViewModel : NotifyPropertyChanged
    {
        protected ViewModel()
        {
            BackButtonCommand = new Command<object>(OnGoBack);
           

        }
     
        private static MobileServiceUser _currentUser;


        Command<object> _backButtonCommand;

        /// <summary>
        /// Does nothing when the window content is not a Frame, so navigating before the root frame
        /// exists has no effect and raises no error.
        /// </summary>
        protected void Navigate<T>(object parameter)
        {
            Frame frame = Window.Current.Content as Frame;
            if (frame != null)
            {
                frame.Navigate(typeof(T), parameter);

            }
        }

        public Command<object> BackButtonCommand
        {
            get { return _backButtonCommand; }
            set { SetProperty(ref _backButtonCommand, value); }
        }

        protected virtual void OnGoBack(object parameter)
        {
            Frame frame = Window.Current.Content as Frame;
            if (frame != null)
            {
                frame.GoBack();
            }
        }

        protected async Task<MobileServiceUser> Authenticate(MobileServiceClient mobileServiceClient)
        {
            ViewModel._currentUser = await mobileServiceClient.LoginAsync(MobileServiceAuthenticationProvider.Facebook);
            return ViewModel._currentUser;
        }
    }
}
