using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Mobile.Droid.miriNex.Views.Controls.SizeControl
{
	/// <summary>
	/// The size input of order screens: the quantity control with its preset sizes.
	/// </summary>
	[Register("mirinex.SizeControl")]
	public class SizeControl : NewSizeControl
	{
		public SizeControl(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{
		}
	}
}
