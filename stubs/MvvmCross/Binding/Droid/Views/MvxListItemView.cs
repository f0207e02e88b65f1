// Stand-in for MvvmCross: a list row inflated from its template; template 0 shows the item's text.
using Android.Content;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;

namespace MvvmCross.Binding.Droid.Views
{
    public class MvxListItemView : IMvxListItemView
    {
        private readonly IMvxAndroidBindingContext _bindingContext;

        public MvxListItemView(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
        {
            TemplateId = templateId;
            _bindingContext = new MvxAndroidBindingContext(layoutInflaterHolder, dataContext);
            // For template 0 this stub creates a bare TextView, whereas the MvvmCross adapter
            // inflates a built-in Android simple item layout.
            Content = templateId != 0 ? _bindingContext.BindingInflate(templateId, parent, false) : new TextView(context);
            ShowText();
        }

        public int TemplateId { get; }

        public View Content { get; set; }

        public object DataContext
        {
            get => _bindingContext.DataContext;
            set
            {
                _bindingContext.DataContext = value;
                ShowText();
            }
        }

        private void ShowText()
        {
            if (TemplateId == 0 && Content is TextView textView)
            {
                textView.Text = DataContext?.ToString();
            }
        }
    }
}
