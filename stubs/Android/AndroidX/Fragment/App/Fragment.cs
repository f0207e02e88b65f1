// Stand-in for androidx.fragment.app.Fragment: moved through Android's lifecycle by its FragmentManager.
using System;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace AndroidX.Fragment.App
{
    public partial class Fragment : Java.Lang.Object
    {
        private FragmentManager _childFragmentManager;

        public Fragment()
        {
        }

        protected Fragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public FragmentActivity Activity => ParentFragmentManager?.HostActivity;

        public Context Context => Activity;

        public Resources Resources => RequireContext().Resources;

        public Bundle Arguments { get; set; }

        public View View { get; private set; }

        public string Tag { get; internal set; }

        public int Id { get; internal set; }

        public FragmentManager ParentFragmentManager { get; internal set; }

        public FragmentManager FragmentManager => ParentFragmentManager;

        public FragmentManager ChildFragmentManager => _childFragmentManager ??= new FragmentManager(this);

        public bool IsAdded => ParentFragmentManager != null && !IsRemoving;

        public bool IsHidden { get; internal set; }

        public bool IsDetached { get; internal set; }

        public bool IsRemoving { get; internal set; }

        public bool IsResumed => State == FragmentState.Resumed;

        public bool IsVisible => IsAdded && !IsHidden && View != null && View.IsAttachedToWindow && View.Visibility == ViewStates.Visible;

        /// <summary>
        /// Always inflates from the plain context, so a DialogFragment's dialog inflater is not
        /// used, unlike the library, whose property returns the overridable inflater.
        /// </summary>
        public LayoutInflater LayoutInflater => LayoutInflater.From(RequireContext());

        internal FragmentState State { get; private set; }

        internal ViewGroup Container { get; private set; }

        public static Fragment Instantiate(Context context, string fname, Bundle args)
        {
            var fragment = (Fragment)Device.Create(Java.Lang.Class.ForName(fname).Type);
            fragment.Arguments = args;
            return fragment;
        }

        public FragmentActivity RequireActivity() => Activity ?? throw new InvalidOperationException($"Fragment {this} not attached to an activity.");

        public Context RequireContext() => Context ?? throw new InvalidOperationException($"Fragment {this} not attached to a context.");

        public string GetString(int resId) => Resources.GetString(resId);

        public void StartActivity(Intent intent) => RequireActivity().StartActivity(intent);

        public virtual void OnAttach(Context context)
        {
        }

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public virtual void OnViewCreated(View view, Bundle savedInstanceState)
        {
        }

        public virtual void OnActivityCreated(Bundle savedInstanceState)
        {
        }

        public virtual void OnViewStateRestored(Bundle savedInstanceState)
        {
        }

        public virtual void OnStart()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnStop()
        {
        }

        public virtual void OnDestroyView()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public virtual void OnDetach()
        {
        }

        public virtual void OnSaveInstanceState(Bundle outState)
        {
        }

        public virtual void OnHiddenChanged(bool hidden)
        {
        }

        internal void MoveToState(FragmentState target)
        {
            while (State < target)
            {
                switch (State + 1)
                {
                    case FragmentState.Attached:
                        OnAttach(Activity);
                        break;
                    case FragmentState.Created:
                        // Saved state is always null here, unlike the library.
                        OnCreate(null);
                        break;
                    case FragmentState.ViewCreated:
                        CreateView();
                        break;
                    case FragmentState.Started:
                        OnStart();
                        break;
                    case FragmentState.Resumed:
                        OnResume();
                        break;
                }

                State++;
                _childFragmentManager?.MoveHostTo(State);
            }

            while (State > target)
            {
                _childFragmentManager?.MoveHostTo(State - 1);
                switch (State)
                {
                    case FragmentState.Resumed:
                        OnPause();
                        break;
                    case FragmentState.Started:
                        OnStop();
                        break;
                    case FragmentState.ViewCreated:
                        DestroyView();
                        break;
                    case FragmentState.Created:
                        OnDestroy();
                        break;
                    case FragmentState.Attached:
                        OnDetach();
                        break;
                }

                State--;
            }
        }

        internal virtual void CreateView()
        {
            Container = Id != 0 ? ParentFragmentManager.FindContainer(Id) : null;
            // A missing container only logs a warning and the view is made with no parent, where
            // the library throws.
            if (Id != 0 && Container == null)
            {
                Android.Util.Log.Warn("FragmentManager", $"No view found for id 0x{Id:x} ({Device.Table.NameOf(Id).Name}) for fragment {GetType().Name}");
            }

            View = OnCreateView(GetLayoutInflater(), Container, null);
            if (View != null)
            {
                if (IsHidden)
                {
                    View.Visibility = ViewStates.Gone;
                }

                AddViewToHost();
                OnViewCreated(View, null);
            }

            OnActivityCreated(null);
            OnViewStateRestored(null);
        }

        internal virtual LayoutInflater GetLayoutInflater() => LayoutInflater.From(RequireContext());

        internal virtual void AddViewToHost() => Container?.AddView(View);

        internal virtual void DestroyView()
        {
            OnDestroyView();
            if (View?.Parent is ViewGroup parent)
            {
                parent.RemoveView(View);
            }

            View = null;
            Container = null;
        }

        internal enum FragmentState
        {
            Initializing = 0,
            Attached = 1,
            Created = 2,
            ViewCreated = 3,
            Started = 4,
            Resumed = 5
        }
    }
}
