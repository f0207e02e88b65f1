/*
 * Drives an AndroidX FragmentManager for the back stack. Views are added, shown or removed through
 * transactions, and each operation first raises a fragment-transaction-started event.
 * ProspectiveTop tracks the view expected to end up on top: it is set on add and show, and cleared
 * when that same view is removed. When a non-dialog fragment is added, ProspectiveTop is hidden.
 * Dialog fragments are shown with a fixed tag instead of going into the container. Only removal
 * executes pending transactions at once; adds and shows stay queued after Commit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AndroidX.Fragment.App;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.ViewModels.Main.Progress;
using Mobile.ViewModels.Services.Navigation.BackStack;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace Mobile.Droid.miriNex.Navigation
{
    public class FragmentManagerAdapter : IBackStackViewsManagerAdapter
    {
        /// <summary>
        /// The same tag is used for every dialog fragment shown, so the tag cannot tell two dialogs
        /// apart.
        /// </summary>
        private const string CTraderDialogTag = "ctrader_dialog_tag";

        /// <summary>
        /// Resource id of the container that receives non-dialog fragments.
        /// </summary>
        private const int BackStackFragmentViewRootId = Resource.Id.backStackFragmentViewRootId;

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(FragmentManagerAdapter));

        private readonly FragmentManager _fragmentManager;
        private readonly IUIThreadNavigationEvents _navigationEventSource;

        /// <summary>
        /// This is the view expected on top once pending transactions run. Because Commit is
        /// asynchronous, it can be ahead of what the FragmentManager currently shows.
        /// </summary>
        private IBackStackView _prospectiveTop;

        public FragmentManagerAdapter(FragmentManager fragmentManager, IUIThreadNavigationEvents navigationEventSource)
        {
            _fragmentManager = fragmentManager;
            _navigationEventSource = navigationEventSource;

            // Starts from the last back stack fragment already held by the manager, or null when
            // the manager holds none.
            ProspectiveTop = BackStackViews.LastOrDefault();
        }

        public IBackStackView ProspectiveTop
        {
            get => _prospectiveTop;
            private set
            {
                _prospectiveTop = value;
                _logger.Info($"ProspectiveTop set to {value.FormatForLog()}");
            }
        }

        public IEnumerable<IBackStackView> BackStackViews
        {
            get
            {
                ThreadAssert.IsUI();
                return _fragmentManager.Fragments.OfType<IBackStackView>();
            }
        }

        public IEnumerable<object> AllViews
        {
            get
            {
                ThreadAssert.IsUI();
                return _fragmentManager.Fragments;
            }
        }

        public void RemoveAsync(IBackStackView backStackView)
        {
            ThreadAssert.IsUI();

            _navigationEventSource.RaiseFragmentTransactionStarted();

            // Clearing it here keeps a later add from trying to hide a fragment that has been
            // removed. Removal never picks a new top.
            if (ProspectiveTop == backStackView)
            {
                ProspectiveTop = null;
            }

            if (backStackView is IFragmentRemoveListener listener)
            {
                listener.OnFragmentRemove();
            }

            var fragment = (Fragment)backStackView;
            CommitTransaction(t => t.Remove(fragment));
            // Forces the commit to run now, so the fragment is gone when the method returns,
            // despite its Async name.
            _fragmentManager.ExecutePendingTransactions();
        }

        public void ShowAsync(IBackStackView view)
        {
            ThreadAssert.IsUI();

            _navigationEventSource.RaiseFragmentTransactionStarted();

            // This is set before the Show transaction executes, so a later add in the same frame
            // hides this view.
            ProspectiveTop = view;

            CommitTransaction(t => t.Show((Fragment)view));
            view.Initialize();
        }

        public void AddAsync(IBackStackView view)
        {
            ThreadAssert.IsUI();

            _navigationEventSource.RaiseFragmentTransactionStarted();

            // Dialog fragments bypass the container and the hiding of the previous top. They still
            // become ProspectiveTop, so the next non-dialog add hides the dialog.
            if (view is DialogFragment dialogFragment)
            {
                dialogFragment.Show(_fragmentManager, CTraderDialogTag);
            }
            else
            {
                ReplaceTopFragmentWithHiding((Fragment)view);
            }

            ProspectiveTop = view;

            view.Initialize();
        }

        private void ReplaceTopFragmentWithHiding(Fragment fragment)
        {
            CommitTransaction(t =>
            {
                // On the first add there is nothing to hide, so only the Add runs.
                if (ProspectiveTop != null)
                {
                    t.Hide((Fragment)ProspectiveTop);
                }

                t.Add(BackStackFragmentViewRootId, fragment);
            });
        }

        private void CommitTransaction(Action<FragmentTransaction> action)
        {
            // The transaction is disposed when the method exits, after Commit has queued it.
            using var transaction = _fragmentManager.BeginTransaction();

            action(transaction);

            // prevents the default fragment add/remove animation
            transaction.SetCustomAnimations(0, 0);
            transaction.Commit();
        }
    }
}
