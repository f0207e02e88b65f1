// Stand-in for android.app.Dialog: a window the stand-in device shows over the activity.
using System;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        private IDialogInterfaceOnCancelListener _cancelListener;
        private IDialogInterfaceOnDismissListener _dismissListener;
        private bool _created;
        private bool _cancelable = true;

        public Dialog(Context context) : this(context, 0)
        {
        }

        /// <summary>
        /// themeResId is ignored in this stub, unlike Android, which applies that theme to the
        /// dialog.
        /// </summary>
        public Dialog(Context context, int themeResId)
        {
            Context = context;
            Window = new Window(context, GetType().Name) { Owner = this };
        }

        public event EventHandler CancelEvent;

        public event EventHandler DismissEvent;

        public Context Context { get; }

        public Window Window { get; }

        public bool IsShowing { get; private set; }

        public LayoutInflater LayoutInflater => LayoutInflater.From(Context);

        public void SetContentView(int layoutResID)
        {
            Window.ContentParent.RemoveAllViews();
            LayoutInflater.Inflate(layoutResID, Window.ContentParent, true);
        }

        public void SetContentView(View view)
        {
            Window.ContentParent.RemoveAllViews();
            Window.ContentParent.AddView(view);
        }

        public View FindViewById(int id) => Window.DecorView.FindViewById(id);

        public T FindViewById<T>(int id)
            where T : View => Window.DecorView.FindViewById<T>(id);

        public void SetTitle(string title) => Window.Title = title;

        public void SetTitle(int titleId) => SetTitle(Context.GetString(titleId));

        public void SetCancelable(bool flag) => _cancelable = flag;

        /// <summary>
        /// The flag is ignored in this stub, unlike Android, where it decides whether a touch
        /// outside the window cancels the dialog.
        /// </summary>
        public void SetCanceledOnTouchOutside(bool cancel)
        {
        }

        public void SetOnCancelListener(IDialogInterfaceOnCancelListener listener) => _cancelListener = listener;

        public void SetOnDismissListener(IDialogInterfaceOnDismissListener listener) => _dismissListener = listener;

        public void Create()
        {
            if (!_created)
            {
                _created = true;
                OnCreate(null);
            }
        }

        public virtual void Show()
        {
            if (IsShowing)
            {
                return;
            }

            Create();
            OnStart();
            IsShowing = true;
            Device.AddWindow(Window);
        }

        public virtual void Dismiss()
        {
            if (!IsShowing)
            {
                return;
            }

            IsShowing = false;
            Device.RemoveWindow(Window);
            OnStop();
            _dismissListener?.OnDismiss(this);
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Hiding dismisses here and calls the dismiss listener, unlike Android, where hide only
        /// makes the window invisible.
        /// </summary>
        public void Hide() => Dismiss();

        public virtual void Cancel()
        {
            _cancelListener?.OnCancel(this);
            CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }

        public virtual void OnBackPressed()
        {
            if (_cancelable)
            {
                Cancel();
            }
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnStop()
        {
        }
    }
}
