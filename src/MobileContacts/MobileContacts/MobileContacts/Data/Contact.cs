/*
 * Bindable contact record. Every setter goes through SetProperty, so bound views refresh only when
 * a value actually changes.
 */
using MobileContacts.Core;
using Microsoft.WindowsAzure.MobileServices;

namespace MobileContacts.Data
{
    public class Contact : NotifyPropertyChanged
    {
        private int _id;
        private string _firstName;
        private string _lastName;
        private string _favoritePicture;


        /// <summary>
        /// ContactsViewModel.OnSave treats an id of 0 as a contact not yet stored and inserts it.
        /// Any other value is sent as an update.
        /// </summary>
        public int id
        {
            get { return _id; }
            set { SetProperty(ref _id, value); }
        }
        public string FirstName
        {
            get { return _firstName; }
            set { SetProperty(ref _firstName, value); }
        }
        public string LastName
        {
            get { return _lastName; }
            set {SetProperty(ref _lastName, value);}
        }

        
        public string FavoritePicture
        {
            get { return _favoritePicture; }
            set { SetProperty(ref _favoritePicture, value); }
        }

        }
}
