// Stand-in for androidx.appcompat.app.AlertDialog: the same plain alert content as android.app.AlertDialog.
using System;
using Android.App;
using Android.Content;
using Android.Widget;

namespace AndroidX.AppCompat.App
{
    public class AlertDialog : AppCompatDialog
    {
        private readonly AlertParams _params;

        private AlertDialog(Context context, AlertParams alertParams) : base(context)
        {
            _params = alertParams;
            _params.Apply(this);
        }

        public ListView ListView => _params.ListView;

        public class Builder : Java.Lang.Object
        {
            private readonly AlertParams _params = new AlertParams();

            public Builder(Context context)
            {
                // Keeps the given context as it is; Android's builder wraps it in the dialog theme
                // and returns that wrapper from Context.
                Context = context;
            }

            public Context Context { get; }

            public Builder SetTitle(string title) => Set(() => _params.Title = title);

            public Builder SetOnCancelListener(IDialogInterfaceOnCancelListener listener) => Set(() => _params.CancelListener = listener);

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Set(() => _params.ButtonSpecs.Add((DialogButtonType.Positive, text, handler)));

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Set(() => _params.ButtonSpecs.Add((DialogButtonType.Negative, text, handler)));

            public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler) => Set(() =>
            {
                _params.Items(Context, items);
                _params.ItemClick = handler;
            });

            public Builder SetMultiChoiceItems(string[] items, bool[] checkedItems, EventHandler<DialogMultiChoiceClickEventArgs> handler) => Set(() =>
            {
                _params.Items(Context, items);
                _params.CheckedItems = checkedItems;
                _params.ChoiceMode = ChoiceMode.Multiple;
                _params.MultiChoiceClick = handler;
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
