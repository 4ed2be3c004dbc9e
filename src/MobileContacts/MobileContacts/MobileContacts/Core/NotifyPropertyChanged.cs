/*
 * Base for bindable objects: property setters call SetProperty, which stores the value and raises
 * PropertyChanged only when it differs.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace MobileContacts.Core
{
    public abstract class NotifyPropertyChanged : INotifyPropertyChanged
    {
        /// <summary>
        /// CallerMemberName fills in the calling property's name. Object.Equals compares by value,
        /// so assigning an equal string raises no event.
        /// </summary>
        protected void SetProperty<T>(ref T backingField, T newValue, [CallerMemberName] string propertyName = "")
        {
            if (!Object.Equals(backingField, newValue))
            {
                backingField = newValue;
                OnPropertyChanged(propertyName);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

    }
}
