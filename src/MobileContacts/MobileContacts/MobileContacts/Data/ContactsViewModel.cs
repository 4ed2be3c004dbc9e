/*
 * Drives the contact pages. Init logs in, then binds Contacts to a collection view over the
 * service's contact table. The commands insert, update or delete rows in that table. Adding a
 * contact or opening its details sets CurrentContact and navigates to EditContactPage, passing
 * this view model as the page parameter. Init must succeed before saving or deleting, because
 * _tableOfContacts stays null until then.
 */
using MobileContacts.Core;
using Microsoft.WindowsAzure.MobileServices;
using System;
using System.Linq;
using System.Threading.Tasks;
using Windows.UI.Popups;

namespace MobileContacts.Data
{
    public class ContactsViewModel : ViewModel
    {
        public ContactsViewModel()
        {
            AddNewCommand = new Command<object>(OnAddNew);
            SaveCommand = new Command<Contact>(OnSave);
            DeleteCommand = new Command<Contact>(OnDelete);
            DetailsCommand = new Command<Contact>(OnDetails);
            
        }

        private const string Url = "https://contacts-service.example/";
        private const string ApplicationKey = "YOUR_APPLICATION_KEY";
        /// <summary>
        /// One client per view model instance; both the login and the contact table go through it.
        /// </summary>
        private readonly MobileServiceClient _client = new MobileServiceClient(Url, ApplicationKey);

        private IMobileServiceTable<Contact> _tableOfContacts;
        /// <summary>
        /// If login yields no user, the table and Contacts stay unset and an error dialog is shown.
        /// The dialog's task is not awaited, so Init returns while the dialog is still open.
        /// </summary>
        public async Task Init()
        {
            var currentUser = await Authenticate(_client);
            if (currentUser != null)
            {
                _tableOfContacts = _client.GetTable<Contact>();
                
                Contacts = _tableOfContacts.ToCollectionView();
            }
            else
            {
                var dialog = new MessageDialog("Error logging in");
                dialog.ShowAsync(); 
            }
        }

        MobileServiceCollectionView<Contact> _contacts;

        public MobileServiceCollectionView<Contact> Contacts
        {
            get { return _contacts; }
            protected set { SetProperty(ref _contacts, value); }
        }

        Command<Contact> _saveCommand;
        Command<Contact> _deleteCommand;
        Command<object> _addNewCommand;
        Command<Contact> _detailsCommand;

        private Contact _currentContact;


        public Command<Contact> SaveCommand
        {
            get { return _saveCommand; }
            set { SetProperty(ref _saveCommand, value); }
        }

        public Command<Contact> DeleteCommand
        {
            get { return _deleteCommand; }
            set { SetProperty(ref _deleteCommand, value); }
        }

        public Command<object> AddNewCommand
        {
            get { return _addNewCommand; }
            set { SetProperty(ref _addNewCommand, value); }
        }

        public Command<Contact> DetailsCommand
        {
            get { return _detailsCommand; }
            set { SetProperty(ref _detailsCommand, value); }
        }

        public void OnAddNew(object parameter)
        {
            // A new Contact starts with id 0, so saving it later takes the insert branch.
            CurrentContact = new Contact();
            Navigate<EditContactPage>(this);
        }

        public async void OnDelete(Contact contact)
        {
            if(contact != null)
            {
                // When the delete fails, the method shows a dialog and returns, so the user stays
                // on the current page. Only a successful delete navigates back.
                try
                {
                    await _tableOfContacts.DeleteAsync(contact);
                }
                catch (Exception)
                {
                    var dialog = new MessageDialog("Error deleting contact");
                    await dialog.ShowAsync();
                    return;
                }

                OnGoBack(null);
            }
        }

        public async void OnSave(Contact contact)
        {

            if (contact != null)
            {
                try
                {
                    if (contact.id == 0)
                    {
                        await _tableOfContacts.InsertAsync(contact);

                        // The Contains check adds an inserted contact to Contacts only if that
                        // object is not already there, so the list never holds it twice. Updates
                        // do not change the list.
                        if (!Contacts.Contains(contact))
                        {
                            Contacts.Add(contact);
                        }
                    }
                    else
                    {
                        await _tableOfContacts.UpdateAsync(contact);
                    }
                }
                catch (Exception)
                {
                    // The edited values are not reverted, so they stay on the object after a
                    // failed save.
                    var dialog = new MessageDialog("Error saving contact");
                    await dialog.ShowAsync();
                }
            }
        }




        public void OnDetails(Contact contact)
        {
            // The list's own Contact instance is edited, so bound changes show in the list before
            // Save is pressed.
            CurrentContact = contact;
            Navigate<EditContactPage>(this);
            
        }

        public Contact CurrentContact
        {
            get { return _currentContact; }
            set { SetProperty(ref _currentContact, value); }
        }




}
}
