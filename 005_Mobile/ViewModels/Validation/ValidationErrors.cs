/*
 * Holds one message per property and raises the indexer change whenever a message is set, replaced
 * or cleared.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Mobile.ViewModels.Validation
{
    /// <summary>
    /// Validation messages by property name; a missing name reads as null.
    /// </summary>
    public sealed class ValidationErrors : INotifyPropertyChanged
    {
        private readonly Dictionary<string, string> _errors = new Dictionary<string, string>();

        public event PropertyChangedEventHandler PropertyChanged;

        public string this[string propertyName]
        {
            // propertyName must not be null, because Dictionary throws on a null key.
            get => _errors.TryGetValue(propertyName, out string error) ? error : null;
            set
            {
                // No event fires when the value is unchanged, including when clearing a name that
                // has no message.
                if (this[propertyName] == value)
                {
                    return;
                }

                if (value == null)
                {
                    _errors.Remove(propertyName);
                }
                else
                {
                    _errors[propertyName] = value;
                }

                // "Item[]" is the name that bindings use for a change to an indexer, so every
                // bound error text refreshes.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Item[]"));
            }
        }

        public bool HasErrors => _errors.Count > 0;
    }
}
