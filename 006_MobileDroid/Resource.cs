/*
 * Each nested class holds resource ids whose static initializers call AppId, which looks up the
 * same kind and field name by reflection on the app's Resource class among the loaded assemblies.
 * Initializers run before a nested class is first used, so the app assembly must be loaded by
 * then. A missing class or field throws in AppId, which surfaces as a TypeInitializationException
 * and leaves every id of that nested class unusable.
 */
using System;
using System.Linq;
using System.Reflection;

namespace Mobile.Droid
{
    /// <summary>
    /// Library resource ids, filled from the app's Mobile.Droid.miriNex.Resource when first read,
    /// as the app's resource designer fills a library's Resource class.
    /// </summary>
    public partial class Resource
    {
        /// <summary>
        /// In reflection, nested types are named as this name, a plus sign, then the kind, for
        /// example Mobile.Droid.miriNex.Resource+Color.
        /// </summary>
        private const string AppResourceClass = "Mobile.Droid.miriNex.Resource";

        public static class Color
        {
            /// <summary>
            /// nameof ties each field's name to its lookup key, so renaming a field here changes
            /// which app field it reads.
            /// </summary>
            public static int danger_icon = AppId(nameof(Color), nameof(danger_icon));
            public static int icon_primary = AppId(nameof(Color), nameof(icon_primary));
        }

        public static class Drawable
        {
            public static int icon_stroke_icon_NewInside_accent = AppId(nameof(Drawable), nameof(icon_stroke_icon_NewInside_accent));
        }

        public static class Id
        {
            public static int connectingArea = AppId(nameof(Id), nameof(connectingArea));
            public static int demoAccountFormView = AppId(nameof(Id), nameof(demoAccountFormView));
            public static int forgotPasswordDialog_closeButton = AppId(nameof(Id), nameof(forgotPasswordDialog_closeButton));
            public static int forgotPasswordDialog_description = AppId(nameof(Id), nameof(forgotPasswordDialog_description));
            public static int forgotPasswordDialog_emailEditText = AppId(nameof(Id), nameof(forgotPasswordDialog_emailEditText));
            public static int forgotPasswordDialog_header = AppId(nameof(Id), nameof(forgotPasswordDialog_header));
            public static int forgotPasswordDialog_resetButton = AppId(nameof(Id), nameof(forgotPasswordDialog_resetButton));
            public static int liveAccountFormView = AppId(nameof(Id), nameof(liveAccountFormView));
            public static int sharedAccountDialog_cancelButton = AppId(nameof(Id), nameof(sharedAccountDialog_cancelButton));
            public static int sharedAccountDialog_descriptionTextView = AppId(nameof(Id), nameof(sharedAccountDialog_descriptionTextView));
            public static int sharedAccountDialog_emailOrIdEditText = AppId(nameof(Id), nameof(sharedAccountDialog_emailOrIdEditText));
            public static int sharedAccountDialog_headerTextView = AppId(nameof(Id), nameof(sharedAccountDialog_headerTextView));
            public static int sharedAccountDialog_shareButton = AppId(nameof(Id), nameof(sharedAccountDialog_shareButton));
            public static int icon = AppId(nameof(Id), nameof(icon));
            public static int rightIcon = AppId(nameof(Id), nameof(rightIcon));
            public static int title = AppId(nameof(Id), nameof(title));
        }

        public static class Layout
        {
            public static int create_demo_account_view = AppId(nameof(Layout), nameof(create_demo_account_view));
            public static int create_live_account_view = AppId(nameof(Layout), nameof(create_live_account_view));
            public static int forgot_password_dialog = AppId(nameof(Layout), nameof(forgot_password_dialog));
            public static int share_dialog = AppId(nameof(Layout), nameof(share_dialog));
            public static int item_divider_menu = AppId(nameof(Layout), nameof(item_divider_menu));
            public static int item_menu = AppId(nameof(Layout), nameof(item_menu));
            public static int item_menu_with_switch = AppId(nameof(Layout), nameof(item_menu_with_switch));
        }

        private static int AppId(string kind, string name)
        {
            // Every loaded assembly is asked for the nested type and the first one that defines it
            // wins; GetType returns null rather than throwing when an assembly lacks it.
            var type = AppDomain.CurrentDomain.GetAssemblies()
                .Select(a => a.GetType(AppResourceClass + "+" + kind))
                .FirstOrDefault(t => t != null);
            // Only a public static field matches; a null type or a missing field throws with the
            // full path, such as Mobile.Droid.miriNex.Resource.Color.danger_icon is not loaded.
            var field = type?.GetField(name, BindingFlags.Public | BindingFlags.Static)
                ?? throw new InvalidOperationException($"{AppResourceClass}.{kind}.{name} is not loaded");
            // GetValue takes null for a static field, and the unboxing cast needs the field to be
            // an int.
            return (int)field.GetValue(null);
        }
    }
}
