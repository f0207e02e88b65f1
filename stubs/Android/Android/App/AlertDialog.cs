// Stand-in for android.app.AlertDialog: title, message, items, custom view and buttons as plain views.
using System;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public class AlertDialog : Dialog
    {
        private readonly AlertParams _params;

        protected AlertDialog(Context context) : this(context, new AlertParams())
        {
        }

        private protected AlertDialog(Context context, AlertParams alertParams) : base(context)
        {
            _params = alertParams;
            _params.Apply(this);
        }

        public ListView ListView => _params.ListView;

        /// <summary>
        /// Buttons exist as soon as the dialog is built here. On Android this returns null until
        /// the dialog is created or shown.
        /// </summary>
        public Button GetButton(int whichButton) => _params.GetButton(whichButton);

        public class Builder : Java.Lang.Object
        {
            private readonly AlertParams _params = new AlertParams();

            public Builder(Context context)
            {
                Context = context;
            }

            public Context Context { get; }

            public Builder SetTitle(string title) => Set(() => _params.Title = title);

            public Builder SetTitle(int titleId) => SetTitle(Context.GetString(titleId));

            public Builder SetCustomTitle(View customTitleView) => Set(() => _params.CustomTitle = customTitleView);

            public Builder SetMessage(string message) => Set(() => _params.Message = message);

            public Builder SetView(View view) => Set(() => _params.View = view);

            public Builder SetCancelable(bool cancelable) => Set(() => _params.Cancelable = cancelable);

            public Builder SetOnCancelListener(IDialogInterfaceOnCancelListener listener) => Set(() => _params.CancelListener = listener);

            /// <summary>
            /// Each call adds a button, so a second positive button appears beside the first.
            /// Android keeps only the last text and handler.
            /// </summary>
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Set(() => _params.ButtonSpecs.Add((DialogButtonType.Positive, text, handler)));

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Set(() => _params.ButtonSpecs.Add((DialogButtonType.Negative, text, handler)));

            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) => Set(() => _params.ButtonSpecs.Add((DialogButtonType.Neutral, text, handler)));

            public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler) => Set(() =>
            {
                _params.Items(Context, items);
                _params.ItemClick = handler;
            });

            public Builder SetSingleChoiceItems(IListAdapter adapter, int checkedItem, EventHandler<DialogClickEventArgs> handler) => Set(() =>
            {
                _params.Adapter = adapter;
                _params.CheckedItem = checkedItem;
                _params.ChoiceMode = ChoiceMode.Single;
                _params.ItemClick = handler;
            });

            public AlertDialog Create() => new AlertDialog(Context, _params);

            public AlertDialog Show()
            {
                var dialog = Create();
                dialog.Show();
                return dialog;
            }

            private Builder Set(Action action)
            {
                action();
                return this;
            }
        }
    }
}
