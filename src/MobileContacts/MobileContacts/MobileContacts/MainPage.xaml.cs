/*
 * Main list page: each navigation here builds a fresh ContactsViewModel, sets it as the data
 * context, then awaits its Init to fill it.
 */
using MobileContacts.Data;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Navigation;

namespace MobileContacts
{
    public sealed partial class MainPage : Page
    {
        public MainPage()
        {
            this.InitializeComponent();
        }

        protected override async void OnNavigatedTo(NavigationEventArgs e)
        {
            var viewModel = new ContactsViewModel();
            DataContext = viewModel;
            await viewModel.Init();
        }
    }
}
