// Stand-in for the android.view.View LAYER_TYPE_* values.
namespace Android.Views
{
    public enum LayerType
    {
        None = 0,
        Software = 1,
        Hardware = 2
    }
}
