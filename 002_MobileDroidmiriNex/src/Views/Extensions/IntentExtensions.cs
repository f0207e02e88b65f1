/*
 * Builds a compact one-line description of an Intent for logging.
 */
using System.Text;
using Android.Content;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Views.Extensions
{
    public static class IntentExtensions
    {
        /// <summary>
        /// A null intent gives "NULL". Package, Type, Action, Categories and DataString are added
        /// only when non-null, while flags are always added; categories are joined with commas.
        /// </summary>
        public static string FormatForLog(this Intent intent) {
            if (intent == null) return "NULL";
            StringBuilder builder = new StringBuilder();
            if (intent.Package != null)
                builder.Append("Package=" + intent.Package);
            if (intent.Type != null)
                builder.Append("Type=" + intent.Type);
            builder.Append("flags=" + intent.Flags);
            if (intent.Action != null)
                builder.Append("Action=" + intent.Action + ";");
            if (intent.Categories != null)
                builder.Append("Categories=" + intent.Categories.JoinToString(",") + ";");
            if (intent.DataString != null)
                builder.Append("DataString=" + intent.DataString + ";");
            return builder.ToString();
        }
    }
}
