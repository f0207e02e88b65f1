// Stand-in for androidx.fragment.app.FragmentManager: runs transactions, keeps the back stack and moves fragments with their host's state.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;
using FragmentState = AndroidX.Fragment.App.Fragment.FragmentState;

namespace AndroidX.Fragment.App
{
    public class FragmentManager : Java.Lang.Object
    {
        private readonly List<Fragment> _added = new List<Fragment>();
        private readonly List<FragmentTransaction> _pending = new List<FragmentTransaction>();
        private readonly List<FragmentTransaction> _backStack = new List<FragmentTransaction>();
        private FragmentState _hostState;
        private bool _executing;

        internal FragmentManager(FragmentActivity activity)
        {
            Activity = activity;
        }

        internal FragmentManager(Fragment parent)
        {
            HostFragment = parent;
        }

        public IList<Fragment> Fragments => _added.ToList();

        public int BackStackEntryCount => _backStack.Count;

        public bool IsDestroyed => _hostState == FragmentState.Initializing && Destroyed;

        internal FragmentActivity HostActivity => Activity ?? HostFragment?.Activity;

        internal Fragment HostFragment { get; }

        private FragmentActivity Activity { get; }

        private bool Destroyed { get; set; }

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        /// <summary>
        /// Only added fragments are searched, unlike the library, which also finds fragments
        /// removed but kept on the back stack.
        /// </summary>
        public Fragment FindFragmentByTag(string tag) => _added.LastOrDefault(f => f.Tag == tag);

        public Fragment FindFragmentById(int id) => _added.LastOrDefault(f => f.Id == id);

        public bool ExecutePendingTransactions()
        {
            // Re-entry just returns false here, where the library throws because transactions are
            // already being executed.
            if (_executing)
            {
                return false;
            }

            var any = false;
            _executing = true;
            try
            {
                while (_pending.Count > 0)
                {
                    var transaction = _pending[0];
                    _pending.RemoveAt(0);
                    Run(transaction, false);
                    any = true;
                }
            }
            finally
            {
                _executing = false;
            }

            return any;
        }

        public void PopBackStack() => Device.MainHandler.Post(() => PopBackStackImmediate());

        public bool PopBackStackImmediate()
        {
            ExecutePendingTransactions();
            if (_backStack.Count == 0)
            {
                return false;
            }

            var transaction = _backStack[_backStack.Count - 1];
            _backStack.RemoveAt(_backStack.Count - 1);
            Run(transaction, true);
            return true;
        }

        internal void Enqueue(FragmentTransaction transaction)
        {
            _pending.Add(transaction);
            Device.MainHandler.Post(() => ExecutePendingTransactions());
        }

        internal void RunNow(FragmentTransaction transaction) => Run(transaction, false);

        internal ViewGroup FindContainer(int id) =>
            (HostFragment != null ? HostFragment.View?.FindViewById(id) : Activity?.FindViewById(id)) as ViewGroup;

        internal void MoveHostTo(FragmentState state)
        {
            _hostState = state;
            if (state == FragmentState.Initializing && Activity != null)
            {
                Destroyed = true;
            }

            foreach (var fragment in _added.ToArray())
            {
                fragment.MoveToState(TargetState(fragment));
            }
        }

        private FragmentState TargetState(Fragment fragment)
        {
            var target = _hostState;
            if (fragment.IsDetached && target > FragmentState.Created)
            {
                target = FragmentState.Created;
            }

            return target;
        }

        private void Run(FragmentTransaction transaction, bool reverse)
        {
            var ops = reverse ? transaction.Ops.AsEnumerable().Reverse() : transaction.Ops;
            foreach (var op in ops.ToArray())
            {
                var kind = reverse ? Reverse(op.Kind) : op.Kind;
                switch (kind)
                {
                    case FragmentTransaction.OpKind.Add:
                        Add(op.Fragment, op.ContainerId, op.Tag);
                        break;
                    case FragmentTransaction.OpKind.Replace:
                        op.Replaced = _added.Where(f => f.Id == op.ContainerId && op.ContainerId != 0).ToList();
                        op.Replaced.ForEach(Remove);
                        Add(op.Fragment, op.ContainerId, op.Tag);
                        break;
                    case FragmentTransaction.OpKind.UnReplace:
                        Remove(op.Fragment);
                        op.Replaced?.ForEach(f => Add(f, op.ContainerId, f.Tag));
                        break;
                    case FragmentTransaction.OpKind.Remove:
                        Remove(op.Fragment);
                        break;
                    case FragmentTransaction.OpKind.Show:
                    case FragmentTransaction.OpKind.Hide:
                        SetHidden(op.Fragment, kind == FragmentTransaction.OpKind.Hide);
                        break;
                    case FragmentTransaction.OpKind.Attach:
                    case FragmentTransaction.OpKind.Detach:
                        // Detach only caps the state at Created and leaves the fragment in the
                        // added list and in Fragments, where the library drops it from the added
                        // list.
                        op.Fragment.IsDetached = kind == FragmentTransaction.OpKind.Detach;
                        op.Fragment.MoveToState(TargetState(op.Fragment));
                        break;
                }
            }

            if (!reverse && transaction.AddToBackStackRequested)
            {
                _backStack.Add(transaction);
            }
        }

        private static FragmentTransaction.OpKind Reverse(FragmentTransaction.OpKind kind) => kind switch
        {
            FragmentTransaction.OpKind.Add => FragmentTransaction.OpKind.Remove,
            FragmentTransaction.OpKind.Remove => FragmentTransaction.OpKind.Add,
            FragmentTransaction.OpKind.Replace => FragmentTransaction.OpKind.UnReplace,
            FragmentTransaction.OpKind.Show => FragmentTransaction.OpKind.Hide,
            FragmentTransaction.OpKind.Hide => FragmentTransaction.OpKind.Show,
            FragmentTransaction.OpKind.Attach => FragmentTransaction.OpKind.Detach,
            _ => FragmentTransaction.OpKind.Attach,
        };

        private void Add(Fragment fragment, int containerId, string tag)
        {
            // A second add of the same fragment is ignored here, where the library throws.
            if (_added.Contains(fragment))
            {
                return;
            }

            fragment.Id = containerId;
            fragment.Tag = tag ?? fragment.Tag;
            fragment.ParentFragmentManager = this;
            fragment.IsRemoving = false;
            _added.Add(fragment);
            fragment.MoveToState(TargetState(fragment));
        }

        private void Remove(Fragment fragment)
        {
            if (!_added.Remove(fragment))
            {
                return;
            }

            fragment.IsRemoving = true;
            // Goes all the way down through OnDestroy and OnDetach even when the transaction is on
            // the back stack, where the library would keep the fragment created.
            fragment.MoveToState(FragmentState.Initializing);
            fragment.ParentFragmentManager = null;
        }

        private static void SetHidden(Fragment fragment, bool hidden)
        {
            if (fragment.IsHidden == hidden)
            {
                return;
            }

            fragment.IsHidden = hidden;
            if (fragment.View != null)
            {
                fragment.View.Visibility = hidden ? ViewStates.Gone : ViewStates.Visible;
            }

            fragment.OnHiddenChanged(hidden);
        }
    }
}
