// Stand-in for android.os.Build: the stand-in device reports API level 33.
namespace Android.OS
{
    public class Build : Java.Lang.Object
    {
        public static string Model => "StandIn Device";

        public static string Device => "standin";

        public class VERSION : Java.Lang.Object
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Tiramisu;

            public static string Release => "13";
        }
    }
}
