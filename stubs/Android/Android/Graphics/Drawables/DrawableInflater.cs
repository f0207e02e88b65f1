// Stand-in for the framework's drawable inflation: builds drawables from the root element of a Resources/drawable/*.xml.
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Android.Content.Res;
using Android.Util;

namespace Android.Graphics.Drawables
{
    internal static class DrawableInflater
    {
        private static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

        /// <summary>Inflates inset, layer-list, selector, shape, color and nine-patch; anything else (vector, bitmap …)
        /// becomes a blank drawable of its declared size. <paramref name="load"/> loads "@drawable/…" references.</summary>
        public static Drawable Inflate(XElement element, ResourceTable table, DisplayMetrics metrics, Func<int, Drawable> load)
        {
            string Attr(XElement e, string name)
            {
                var text = (string)e.Attribute(AndroidNs + name);
                return text == null ? null : table.Resolve(text, out _);
            }

            int Dimension(XElement e, string name, int fallback)
            {
                var text = Attr(e, name);
                return text == null ? fallback : (int)ResourceTable.ParseDimension(text, metrics);
            }

            Drawable Child(XElement e)
            {
                var reference = (string)e.Attribute(AndroidNs + "drawable");
                if (reference != null)
                {
                    var resolved = table.Resolve(reference, out var id);
                    return resolved.StartsWith("#") ? new ColorDrawable(new Color(ResourceTable.ParseColor(resolved))) : load(id);
                }

                var inner = e.Elements().FirstOrDefault();
                return inner == null ? new Drawable() : Inflate(inner, table, metrics, load);
            }

            switch (element.Name.LocalName)
            {
                case "inset":
                    var inset = Dimension(element, "inset", 0);
                    return new InsetDrawable(Child(element), Dimension(element, "insetLeft", inset), Dimension(element, "insetTop", inset),
                        Dimension(element, "insetRight", inset), Dimension(element, "insetBottom", inset));
                case "layer-list":
                    // Per-item left, top, right, bottom, gravity, width and height attributes are
                    // not read, though Android applies them to each layer.
                    var items = element.Elements("item").ToArray();
                    var layers = new LayerDrawable(items.Select(Child).ToArray());
                    for (var i = 0; i < items.Length; i++)
                    {
                        layers.SetId(i, table.ReferenceId((string)items[i].Attribute(AndroidNs + "id")));
                    }

                    return layers;
                case "selector":
                    var states = new StateListDrawable();
                    foreach (var item in element.Elements("item"))
                    {
                        var stateSet = item.Attributes().Where(a => a.Name.Namespace == AndroidNs && a.Name.LocalName.StartsWith("state_"))
                            .Select(a => StateId(a.Name.LocalName) * (a.Value == "false" ? -1 : 1)).Where(s => s != 0).ToArray();
                        states.AddState(stateSet, Child(item));
                    }

                    return states;
                case "shape":
                    var shape = new GradientDrawable();
                    shape.SetShape((Attr(element, "shape") ?? "rectangle") switch { "oval" => ShapeType.Oval, "line" => ShapeType.Line, "ring" => ShapeType.Ring, _ => ShapeType.Rectangle });
                    // Only literal "#" colours are used for the fill and stroke, so
                    // colour-state-list fills are skipped and gradient, padding, dashes and
                    // per-corner radii are never read, all of which Android's shape inflation
                    // applies.
                    var solid = element.Element("solid");
                    if (Attr(solid ?? element, "color") is string fill && fill.StartsWith("#"))
                    {
                        shape.SetColor(ResourceTable.ParseColor(fill));
                    }

                    var stroke = element.Element("stroke");
                    if (stroke != null && Attr(stroke, "color") is string line && line.StartsWith("#"))
                    {
                        shape.SetStroke(Dimension(stroke, "width", 0), new Color(ResourceTable.ParseColor(line)));
                    }

                    var corners = element.Element("corners");
                    if (corners != null)
                    {
                        shape.SetCornerRadius(Dimension(corners, "radius", 0));
                    }

                    var size = element.Element("size");
                    return size == null ? shape : shape.WithSize(Dimension(size, "width", -1), Dimension(size, "height", -1));
                case "color":
                    var color = Attr(element, "color");
                    return new ColorDrawable(color != null && color.StartsWith("#") ? new Color(ResourceTable.ParseColor(color)) : Color.Transparent);
                case "nine-patch":
                    return new NinePatchDrawable();
                default:
                    return new Drawable().WithSize(Dimension(element, "width", -1), Dimension(element, "height", -1));
            }
        }

        private static int StateId(string attribute)
        {
            var name = string.Concat(attribute.Split('_').Select(p => p.Length == 0 ? p : char.ToUpper(p[0], CultureInfo.InvariantCulture) + p.Substring(1)));
            var field = typeof(Android.Resource.Attribute).GetField(name);
            return field == null ? 0 : (int)field.GetValue(null);
        }
    }
}
