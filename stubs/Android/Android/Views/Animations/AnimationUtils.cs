// Stand-in for android.view.animation.AnimationUtils: animations from Resources/anim read only for their duration.
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;

namespace Android.Views.Animations
{
    public static class AnimationUtils
    {
        public static Animation LoadAnimation(Context context, int id)
        {
            var (_, name) = Device.Table.NameOf(id);
            var file = Device.Table.FindFile("anim", name);
            // A missing anim file gives a zero-length animation here, where Android throws a
            // resource-not-found exception.
            var duration = file != null
                ? XDocument.Load(file).Descendants().SelectMany(e => e.Attributes()).FirstOrDefault(a => a.Name.LocalName == "duration")?.Value
                : null;
            return new XmlAnimation { Duration = long.TryParse(Device.Table.Resolve(duration, out _), out var ms) ? ms : 0 };
        }

        private sealed class XmlAnimation : Animation
        {
        }
    }
}
