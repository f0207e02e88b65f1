namespace Mobile.ViewModels.Services.Navigation.BackStack
{
    public static class BackStackViewExtensions
    {
        /// <summary>"ViewType (ViewModelType #item id)" for log lines; "null" for no view.</summary>
        public static string FormatForLog(this IBackStackView view)
        {
            if (view == null)
            {
                return "null";
            }

            var item = view.BackStackItem;
            return item == null ? view.GetType().Name : $"{view.GetType().Name} ({item.ViewModelType?.Name} #{item.Id})";
        }
    }
}
