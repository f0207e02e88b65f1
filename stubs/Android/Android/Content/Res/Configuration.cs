// Stand-in for android.content.res.Configuration.
namespace Android.Content.Res
{
    public class Configuration : Java.Lang.Object
    {
        public Configuration()
        {
        }

        public Configuration(Configuration source)
        {
            Orientation = source.Orientation;
            FontScale = source.FontScale;
        }

        public Orientation Orientation { get; set; } = Orientation.Portrait;

        public float FontScale { get; set; } = 1f;
    }
}
