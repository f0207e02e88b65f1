// Stand-in for the constants of android.view.Menu.
namespace Android.Views
{
    public static class Menu
    {
        public const int None = 0;
    }
}
