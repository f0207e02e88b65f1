// Stand-in for androidx.fragment.app.FragmentTransaction: a list of operations its FragmentManager runs.
using System.Collections.Generic;

namespace AndroidX.Fragment.App
{
    public class FragmentTransaction : Java.Lang.Object
    {
        private readonly FragmentManager _manager;
        private bool _committed;

        internal FragmentTransaction(FragmentManager manager)
        {
            _manager = manager;
        }

        internal enum OpKind
        {
            Add,
            Replace,
            UnReplace,
            Remove,
            Show,
            Hide,
            Attach,
            Detach
        }

        internal List<Op> Ops { get; } = new List<Op>();

        internal bool AddToBackStackRequested { get; private set; }

        internal string Name { get; private set; }

        public FragmentTransaction Add(Fragment fragment, string tag) => Push(OpKind.Add, fragment, 0, tag);

        public FragmentTransaction Add(int containerViewId, Fragment fragment) => Push(OpKind.Add, fragment, containerViewId, null);

        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) => Push(OpKind.Add, fragment, containerViewId, tag);

        public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Push(OpKind.Replace, fragment, containerViewId, null);

        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag) => Push(OpKind.Replace, fragment, containerViewId, tag);

        public FragmentTransaction Remove(Fragment fragment) => Push(OpKind.Remove, fragment, fragment.Id, fragment.Tag);

        public FragmentTransaction Show(Fragment fragment) => Push(OpKind.Show, fragment, fragment.Id, fragment.Tag);

        public FragmentTransaction Hide(Fragment fragment) => Push(OpKind.Hide, fragment, fragment.Id, fragment.Tag);

        public FragmentTransaction Attach(Fragment fragment) => Push(OpKind.Attach, fragment, fragment.Id, fragment.Tag);

        public FragmentTransaction Detach(Fragment fragment) => Push(OpKind.Detach, fragment, fragment.Id, fragment.Tag);

        public FragmentTransaction AddToBackStack(string name)
        {
            AddToBackStackRequested = true;
            Name = name;
            return this;
        }

        /// <summary>
        /// Both overloads ignore their animation resources in this stub, while the AndroidX
        /// transaction applies them to the entering and exiting fragments.
        /// </summary>
        public FragmentTransaction SetCustomAnimations(int enter, int exit) => this;

        public FragmentTransaction SetCustomAnimations(int enter, int exit, int popEnter, int popExit) => this;

        public int Commit()
        {
            MarkCommitted();
            _manager.Enqueue(this);
            // Always returns 0 in this stub; AndroidX returns the back stack entry id when
            // AddToBackStack was called and a negative number otherwise.
            return 0;
        }

        public int CommitAllowingStateLoss() => Commit();

        public void CommitNow()
        {
            MarkCommitted();
            _manager.RunNow(this);
        }

        private void MarkCommitted()
        {
            if (_committed)
            {
                throw new System.InvalidOperationException("commit already called");
            }

            _committed = true;
        }

        private FragmentTransaction Push(OpKind kind, Fragment fragment, int containerId, string tag)
        {
            Ops.Add(new Op { Kind = kind, Fragment = fragment, ContainerId = containerId, Tag = tag });
            return this;
        }

        internal sealed class Op
        {
            public OpKind Kind { get; set; }

            public Fragment Fragment { get; set; }

            public int ContainerId { get; set; }

            public string Tag { get; set; }

            public List<Fragment> Replaced { get; set; }
        }
    }
}
