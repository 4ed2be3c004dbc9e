using MobileContacts.Data;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Xunit;

namespace MobileContacts.Tests
{
    // One class, so that the tests, which share Window.Current and the service, run one after another.
    public class PagesTests
    {
        static Page Launch()
        {
            Window.Current.Content = null;
            Application.Start((p) => new App());
            return ShownPage();
        }

        static Page ShownPage()
        {
            return (Page)((Frame)Window.Current.Content).Content;
        }

        [Fact]
        public void LaunchShowsMainPageWithTheContactsAfterSignIn()
        {
            var page = Assert.IsType<MainPage>(Launch());
            Assert.NotNull(((ContactsViewModel)page.DataContext).Contacts);
        }
    }
}
