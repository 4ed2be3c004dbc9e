/*
 * Edit page whose data context becomes whatever object the navigation passes in, which in the app
 * is the contacts view model.
 */
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Navigation;

namespace MobileContacts
{
    public sealed partial class EditContactPage : Page
    {
        public EditContactPage()
        {
            this.InitializeComponent();
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            DataContext = e.Parameter;
        }
    }
}
