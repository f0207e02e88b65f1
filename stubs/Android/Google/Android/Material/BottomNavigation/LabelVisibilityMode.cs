// Stand-in for com.google.android.material.navigation.NavigationBarView label visibility modes.
namespace Google.Android.Material.BottomNavigation
{
    public static class LabelVisibilityMode
    {
        public const int LabelVisibilityAuto = -1;
        public const int LabelVisibilityLabeled = 1;
        public const int LabelVisibilityUnlabeled = 2;
        public const int LabelVisibilitySelected = 0;
    }
}
