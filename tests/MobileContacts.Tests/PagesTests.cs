/*
 * Runs the app end to end on the stub host: each test launches it, executes the
 * ContactsViewModel's commands as a user's taps would, and checks the shown page and the listed
 * contacts. Contacts stay in the stub service's static tables across tests, so each test looks up
 * its own contacts by id. Dialog text is read from Console, where the stub MessageDialog writes
 * it.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices;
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
            // Window.Current is one static window for every test, so the frame left by an earlier
            // test is dropped before launching again.
            Window.Current.Content = null;
            // Start runs OnLaunched and any Suspending handler before it returns, so the first
            // page is already in the frame.
            Application.Start((p) => new App());
            return ShownPage();
        }

        static Page ShownPage()
        {
            return (Page)((Frame)Window.Current.Content).Content;
        }

        static ContactsViewModel MainViewModel()
        {
            return (ContactsViewModel)Assert.IsType<MainPage>(ShownPage()).DataContext;
        }

        // Adds a contact as a user does on both pages, and goes back to the main page.
        static Contact AddContact(string firstName, string lastName)
        {
            Launch();
            var viewModel = MainViewModel();
            viewModel.AddNewCommand.Execute(null);
            Assert.Same(viewModel, Assert.IsType<EditContactPage>(ShownPage()).DataContext);
            var contact = viewModel.CurrentContact;
            // A new contact keeps id 0 until saved; the stub table numbers inserts from 1, so a
            // nonzero id shows the insert ran.
            Assert.Equal(0, contact.id);
            Assert.Null(contact.FirstName);
            contact.FirstName = firstName;
            contact.LastName = lastName;
            viewModel.SaveCommand.Execute(contact);
            Assert.NotEqual(0, contact.id);
            Assert.Contains(contact, viewModel.Contacts);
            // Going back builds a new MainPage and view model loaded from the service, so later
            // lookups read stored rows, not this object.
            viewModel.BackButtonCommand.Execute(null);
            return contact;
        }

        static Contact Listed(int id)
        {
            return MainViewModel().Contacts.SingleOrDefault((c) => c.id == id);
        }

        [Fact]
        public void LaunchShowsMainPageWithTheContactsAfterSignIn()
        {
            var page = Assert.IsType<MainPage>(Launch());
            Assert.NotNull(((ContactsViewModel)page.DataContext).Contacts);
        }

        [Fact]
        public void AddSavesANewContactThatTheListHoldsAfterGoingBack()
        {
            var contact = AddContact("Ada", "Lovelace");
            var listed = Listed(contact.id);
            Assert.Equal("Ada", listed.FirstName);
            Assert.Equal("Lovelace", listed.LastName);
        }

        [Fact]
        public void OpenAndSaveUpdatesTheContactUnderItsId()
        {
            int id = AddContact("Alan", "Turing").id;
            var viewModel = MainViewModel();
            var contact = Listed(id);
            viewModel.DetailsCommand.Execute(contact);
            Assert.Same(viewModel, Assert.IsType<EditContactPage>(ShownPage()).DataContext);
            Assert.Same(contact, viewModel.CurrentContact);
            contact.FirstName = "Alonzo";
            viewModel.SaveCommand.Execute(contact);
            viewModel.BackButtonCommand.Execute(null);
            // The listed contact is a fresh copy deserialized from the stored row, so this proves
            // the update reached the service.
            Assert.Equal("Alonzo", Listed(id).FirstName);
        }

        [Fact]
        public void DeleteGoesBackToAListWithoutTheContact()
        {
            int id = AddContact("Grace", "Hopper").id;
            var viewModel = MainViewModel();
            viewModel.DetailsCommand.Execute(Listed(id));
            viewModel.DeleteCommand.Execute(viewModel.CurrentContact);
            // MainViewModel fails unless the main page is shown again, so this also checks that
            // delete navigated back.
            Assert.Null(Listed(id));
        }

        [Fact]
        public async Task SaveAndDeleteOfAContactDeletedElsewhereShowAnErrorAndStayOnThePage()
        {
            int id = AddContact("Edsger", "Dijkstra").id;
            var viewModel = MainViewModel();
            var contact = Listed(id);
            viewModel.DetailsCommand.Execute(contact);
            var page = ShownPage();
            // Another client on the same URL gets the same stub table, so this removes the row
            // under the open edit page.
            await new MobileServiceClient("https://contacts-service.example/", null).GetTable<Contact>().DeleteAsync(contact);
            var console = Console.Out;
            var shown = new StringWriter();
            Console.SetOut(shown);
            viewModel.SaveCommand.Execute(contact);
            viewModel.DeleteCommand.Execute(contact);
            Console.SetOut(console);
            // Update and delete of a missing row fail in the stub, and each failure shows one
            // dialog line, save first.
            Assert.Equal("Error saving contact" + shown.NewLine + "Error deleting contact" + shown.NewLine, shown.ToString());
            Assert.Same(page, ShownPage());
        }

        [Fact]
        public void SaveAndDeleteWithNoContactChangeNothing()
        {
            Launch();
            var viewModel = MainViewModel();
            int count = viewModel.Contacts.Count;
            viewModel.AddNewCommand.Execute(null);
            var page = ShownPage();
            viewModel.SaveCommand.Execute(null);
            viewModel.DeleteCommand.Execute(null);
            Assert.Same(page, ShownPage());
            Assert.Equal(count, viewModel.Contacts.Count);
        }
    }
}
