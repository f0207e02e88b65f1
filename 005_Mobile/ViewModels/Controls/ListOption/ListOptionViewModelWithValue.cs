/*
 * Pairs an option's value with its title and disabled flag for list pickers; equality and hashing
 * use the value alone.
 */
using System.Collections.Generic;

namespace Mobile.ViewModels.Controls.ListOption
{
    public sealed class ListOptionViewModelWithValue<T> : IListOptionViewModelWithValue<T>
    {
        public ListOptionViewModelWithValue(T value, string title, bool isDisabled = false)
        {
            Value = value;
            Title = title;
            IsDisabled = isDisabled;
        }

        public T Value { get; }

        public string Title { get; }

        public bool IsDisabled { get; }

        public override bool Equals(object obj)
        {
            // Title and IsDisabled are ignored, so options with the same value are equal even when
            // their titles differ.
            return obj is ListOptionViewModelWithValue<T> other && EqualityComparer<T>.Default.Equals(Value, other.Value);
        }

        /// <summary>
        /// Uses the same comparer as Equals and gives 0 for null, so equal options hash alike.
        /// </summary>
        public override int GetHashCode() => Value == null ? 0 : EqualityComparer<T>.Default.GetHashCode(Value);

        public override string ToString() => Title;
    }
}
