// Stand-in for androidx.fragment.app.DialogFragment: a fragment whose view is shown in a Dialog window.
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace AndroidX.Fragment.App
{
    public class DialogFragment : Fragment, IDialogInterfaceOnCancelListener, IDialogInterfaceOnDismissListener
    {
        private bool _dismissed;
        private bool _cancelable = true;

        public DialogFragment()
        {
        }

        protected DialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Dialog Dialog { get; private set; }

        public virtual bool Cancelable
        {
            get => _cancelable;
            set
            {
                _cancelable = value;
                Dialog?.SetCancelable(value);
            }
        }

        public bool ShowsDialog { get; set; } = true;

        public virtual int Theme { get; private set; }

        /// <summary>
        /// The style argument is ignored and only the theme is kept, unlike the library, where the
        /// style can also drop the title or frame.
        /// </summary>
        public void SetStyle(int style, int theme) => Theme = theme;

        public virtual void Show(FragmentManager manager, string tag)
        {
            _dismissed = false;
            manager.BeginTransaction().Add(this, tag).Commit();
        }

        public virtual void Dismiss() => DismissInternal();

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(RequireContext(), Theme);

        public virtual void OnCancel(IDialogInterface dialog)
        {
        }

        public virtual void OnDismiss(IDialogInterface dialog)
        {
            if (!_dismissed)
            {
                DismissInternal();
            }
        }

        internal override LayoutInflater GetLayoutInflater()
        {
            if (ShowsDialog && Dialog == null)
            {
                Dialog = OnCreateDialog(null);
                // Titles the window with the class name, which the library does not do.
                Dialog.Window.Title = GetType().Name;
                Dialog.SetCancelable(Cancelable);
                Dialog.SetOnCancelListener(this);
                Dialog.SetOnDismissListener(this);
            }

            return LayoutInflater.From(Dialog?.Context ?? RequireContext());
        }

        internal override void AddViewToHost()
        {
            if (ShowsDialog && View.Parent == null)
            {
                Dialog.SetContentView(View);
            }
            else
            {
                base.AddViewToHost();
            }
        }

        public override void OnStart()
        {
            base.OnStart();
            Dialog?.Show();
        }

        internal override void DestroyView()
        {
            base.DestroyView();
            if (Dialog != null)
            {
                _dismissed = true;
                Dialog.Dismiss();
                Dialog = null;
            }
        }

        private void DismissInternal()
        {
            if (_dismissed)
            {
                return;
            }

            _dismissed = true;
            Dialog?.Dismiss();
            // Always commits allowing state loss, where the library's Dismiss uses a plain commit.
            ParentFragmentManager?.BeginTransaction().Remove(this).CommitAllowingStateLoss();
        }
    }
}
