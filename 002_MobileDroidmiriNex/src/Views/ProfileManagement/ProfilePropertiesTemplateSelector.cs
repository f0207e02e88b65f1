/*
 * Maps KYC property view models to RecyclerView view types, layouts and view-holder factories.
 * GetItemViewType finds the view type id for an item by testing it against a set of interface
 * types. That id is then passed to GetItemLayoutId to choose the layout and to
 * GetViewHolderCreator to choose the holder. List items and list-with-info items share one layout
 * but get different holder classes. An item or id the selector does not handle throws
 * ArgumentOutOfRangeException, and no row is reported as clickable.
 */
using Android.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties;
using Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties;
using Mobile.ViewModels.Kyc.Properties.Editable.StringProperties;
using Mobile.ViewModels.Kyc.Properties.Selectable;
using MvvmCross.Binding.Droid.BindingContext;
using System;
using System.Collections.Generic;

namespace Mobile.Droid.miriNex.Views.ProfileManagement
{
    public class ProfilePropertiesTemplateSelector : IExtendedTemplateSelector
    {
        /// <summary>
        /// These ids are the values that connect the three lookup methods, so each one must be
        /// handled in GetItemLayoutId and GetViewHolderCreator.
        /// </summary>
        private const int ProfileStringPropertyViewModelItem = 1;
        private const int ProfileDatePropertyViewModelItem = 2;
        private const int ProfileListPropertyViewModelItem = 3;
        private const int ProfileBooleanPropertyViewModelRadioGroupItem = 4;
        private const int ProfileListWithInfoPropertyViewModelItem = 5;

        /// <summary>
        /// Keys are interface types and values are view type ids. Because lookup is a scan with the
        /// first match winning, enumeration order decides which entry an item matches.
        /// </summary>
        private readonly Dictionary<Type, int> _templatesDictionary = new Dictionary<Type, int>();

        public ProfilePropertiesTemplateSelector()
        {
            _templatesDictionary.Add(typeof(IKycProfileBooleanPropertyViewModel), ProfileBooleanPropertyViewModelRadioGroupItem); //The Order is Important for checking the interface inheritances
            // This entry comes before the plain list entry. An item implementing both
            // IKycProfileListWithInfoPropertyViewModel and IKycProfileListPropertyViewModel
            // therefore matches here first and gets 5, not 3.
            _templatesDictionary.Add(typeof(IKycProfileListWithInfoPropertyViewModel), ProfileListWithInfoPropertyViewModelItem);
            _templatesDictionary.Add(typeof(IKycProfileListPropertyViewModel), ProfileListPropertyViewModelItem);
            _templatesDictionary.Add(typeof(IKycProfileStringPropertyViewModel), ProfileStringPropertyViewModelItem);
            _templatesDictionary.Add(typeof(IKycProfileDatePropertyViewModel), ProfileDatePropertyViewModelItem);
        }

        /// <summary>
        /// Walks the entries and returns the id of the first interface the item implements. A null
        /// item matches nothing, because IsInstanceOfType returns false for null.
        /// </summary>
        public int GetItemViewType(object item)
        {
            foreach (var kvp in _templatesDictionary)
            {
                if (kvp.Key.IsInstanceOfType(item))
                {
                    return kvp.Value;
                }
            }
            // Reached when no registered interface matches, so an unsupported item fails here
            // rather than getting a wrong row.
            throw new ArgumentOutOfRangeException();
        }

        public int GetItemLayoutId(int viewTypeId)
        {
            switch (viewTypeId)
            {
                case ProfileStringPropertyViewModelItem:
                {
                    return Resource.Layout.include_newkyc_item;
                }
                case ProfileDatePropertyViewModelItem:
                {
                    return Resource.Layout.include_newkyc_date_item;
                }
                // Ids 3 and 5 share the list layout. Which holder binds that layout is decided in
                // GetViewHolderCreator.
                case ProfileListPropertyViewModelItem:
                case ProfileListWithInfoPropertyViewModelItem:
                {
                    return Resource.Layout.include_newkyc_list_item;
                }
                case ProfileBooleanPropertyViewModelRadioGroupItem:
                {
                    return Resource.Layout.include_newkyc_boolean_item;
                }
            }

            // Any id not produced by GetItemViewType ends here.
            throw new ArgumentOutOfRangeException();
        }

        /// <summary>
        /// Returns a static factory method as the delegate. Each factory takes the inflated view
        /// and binding context and builds the matching holder.
        /// </summary>
        public Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType)
        {
            switch (viewType)
            {
                case ProfileStringPropertyViewModelItem:
                {
                    return ProfileStringPropertyViewHolderFactory;
                }
                case ProfileDatePropertyViewModelItem:
                {
                    return ProfileDatePropertyViewHolderFactory;
                }
                case ProfileListPropertyViewModelItem:
                {
                    return ProfileListPropertyViewHolderFactory;
                }
                // Unlike in GetItemLayoutId, id 5 gets its own holder,
                // ProfileListPropertyWithInfoViewHolder, on top of the shared list layout.
                case ProfileListWithInfoPropertyViewModelItem:
                {
                    return ProfileListWithInfoPropertyViewHolderFactory;
                }
                case ProfileBooleanPropertyViewModelRadioGroupItem:
                {
                    return ProfileBooleanPropertyRadioButtonViewHolderFactory;
                }
                default:
                {
                    throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Returns false for every view type, including ids this selector does not know.
        /// </summary>
        public bool IsClickable(int viewType)
        {
            return false;
        }

        /// <summary>
        /// Each factory below creates the holder for exactly one view type id. A new id needs a
        /// factory here, a case in both switch statements and a dictionary entry.
        /// </summary>
        private static MvxRecyclerViewHolder ProfileBooleanPropertyRadioButtonViewHolderFactory(View view, IMvxAndroidBindingContext context)
        {
            return new ProfileBooleanPropertyRadioGroupViewHolder(view, context);
        }

        private static MvxRecyclerViewHolder ProfileListPropertyViewHolderFactory(View view, IMvxAndroidBindingContext context)
        {
            return new ProfileListPropertyViewHolder(view, context);
        }
        private static MvxRecyclerViewHolder ProfileListWithInfoPropertyViewHolderFactory(View view, IMvxAndroidBindingContext context)
        {
            return new ProfileListPropertyWithInfoViewHolder(view, context);
        }

        private static MvxRecyclerViewHolder ProfileDatePropertyViewHolderFactory(View view, IMvxAndroidBindingContext context)
        {
            return new ProfileDatePropertyViewHolder(view, context);
        }

        private static MvxRecyclerViewHolder ProfileStringPropertyViewHolderFactory(View view, IMvxAndroidBindingContext context)
        {
            return new ProfileStringPropertyViewHolder(view, context);
        }
    }
}
