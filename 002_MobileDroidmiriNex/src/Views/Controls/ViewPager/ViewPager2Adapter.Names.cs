namespace Mobile.Droid.miriNex.Views.Controls.ViewPager
{
    public partial class ViewPager2Adapter
    {
        /// <summary>A tab being renamed shows its title editor instead of its title.</summary>
        private const string IsRenamingPropertyName = "IsRenaming";
    }
}
