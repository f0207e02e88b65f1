namespace Mobile.ViewModels.Chart.Colors
{
    public enum Theme
    {
        Light,
        Dark
    }
}
