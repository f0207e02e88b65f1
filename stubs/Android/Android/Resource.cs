// Stand-in for android.R: the framework resource ids the app uses (numbers as in the platform).
namespace Android
{
    public sealed class Resource
    {
        public sealed class Attribute
        {
            public const int Drawable = 16843161;
            public const int InputType = 16843296;
            public const int MaxLines = 16843091;
            public const int PaddingEnd = 16843700;
            public const int PaddingStart = 16843699;
            public const int SelectableItemBackground = 16843534;
            public const int StateChecked = 16842912;
            public const int StateEnabled = 16842910;
            public const int StatePressed = 16842919;
            public const int Text = 16843087;
            public const int TextAllCaps = 16843660;
            public const int TextAppearance = 16842804;
        }

        public sealed class Color
        {
            public const int Black = 17170444;
            public const int Transparent = 17170445;
            public const int White = 17170443;
        }

        public sealed class Id
        {
            public const int Content = 16908290;
            public const int Custom = 16908331;
        }

        public sealed class Layout
        {
            public const int SelectDialogSingleChoice = 17367058;
        }
    }
}
