/*
 * Joins hyperlink view models into one text run, where each title is underlined, gray and
 * clickable, and titles are separated by a comma and a space.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Controls.Hyperlink;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.miriNex.Views.ProfileManagement
{
	public static class HyperlinksFormatter
	{
		public static ISpannable Convert(IEnumerable<IHyperlinkViewModel> hyperlinks)
		{
			var spannable = new SpannableStringBuilder();

			// The sequence is made into a list once, so it is enumerated only one time and IsLast
			// can check positions in it.
			var hyperlinksList = hyperlinks.ToList();

			foreach (var hyperlink in hyperlinksList)
			{
				var spannableString = new SpannableString(hyperlink.Title);
				var length = hyperlink.Title.Length;

				var commandSpan = new CommandSpan {Command = hyperlink.Command };

				// Each span covers the whole title and is exclusive at both ends, so the separator
				// appended after it does not pick up the underline, color or click.
				spannableString.SetSpan(new UnderlineSpan(), 0, length, SpanTypes.ExclusiveExclusive);
				spannableString.SetSpan(new ForegroundColorSpan(Resource.Color.profile_gray_link.ColorFromResourceId()), 0, length, SpanTypes.ExclusiveExclusive);
				spannableString.SetSpan(commandSpan,  0, length, SpanTypes.ExclusiveExclusive);

				spannable.Append(spannableString);

				// Titles "A" and "B" give "A, B", with no separator after the last; empty input
				// gives empty text.
				if (!hyperlinksList.IsLast(hyperlink))
				{
					spannable.Append(", ");   
				}
			}

			return spannable;
		}
	}
}
