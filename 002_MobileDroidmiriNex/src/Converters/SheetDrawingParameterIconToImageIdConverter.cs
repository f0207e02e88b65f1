/*
 * Maps chart sheet drawing parameter icons to the drawable resource id shown for each. The cases
 * fall into four groups, label alignment, label format, line style and line thickness; each listed
 * value has one drawable, and unlisted values throw.
 */
using System;
using MvvmCross.Platform.Converters;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class SheetDrawingParameterIconToImageIdConverter : ValueConverter<SheetDrawingParameterIcon, int>
	{
		public static readonly SheetDrawingParameterIconToImageIdConverter Instance = new SheetDrawingParameterIconToImageIdConverter();

		private SheetDrawingParameterIconToImageIdConverter()
		{
		}

		protected override int TypedConvert(SheetDrawingParameterIcon value, object parameter)
		{
			switch (value)
			{
				// All six label alignment icons use their "off" drawables; for example,
				// LabelAlignIconLeftClose gives c9_shape_pan_label_left_close_off.
				case SheetDrawingParameterIcon.LabelAlignIconTop:
				{
					return Resource.Drawable.c9_shape_pan_label_top_off;
				}
				case SheetDrawingParameterIcon.LabelAlignIconCenterTop:
				{
					return Resource.Drawable.c9_shape_pan_label_center_top_off;
				}
				case SheetDrawingParameterIcon.LabelAlignIconCenter:
				{
					return Resource.Drawable.c9_shape_pan_label_center_off;
				}
				case SheetDrawingParameterIcon.LabelAlignIconInsideTop:
				{
					return Resource.Drawable.c9_shape_pan_label_inside_top_off;
				}
				case SheetDrawingParameterIcon.LabelAlignIconLeft:
				{
					return Resource.Drawable.c9_shape_pan_label_left_off;
				}
				case SheetDrawingParameterIcon.LabelAlignIconLeftClose:
				{
					return Resource.Drawable.c9_shape_pan_label_left_close_off;
				}
				// The International and Stars label formats use the left and right label button
				// drawables.
				case SheetDrawingParameterIcon.LabelFormatIconInternational:
				{
					return Resource.Drawable.c9_shape_pan_label_butten_label_left;
				}
				case SheetDrawingParameterIcon.LabelFormatIconStars:
				{
					return Resource.Drawable.c9_shape_pan_label_butten_label_right;
				}
				// The base and target formats each come in price, pips and currency forms, with
				// one drawable apiece.
				case SheetDrawingParameterIcon.LabelFormatIconBasePrice:
				{
					return Resource.Drawable.label_format_icon_base_price;
				}
				case SheetDrawingParameterIcon.LabelFormatIconBasePips:
				{
					return Resource.Drawable.label_format_icon_base_pips;
				}
				case SheetDrawingParameterIcon.LabelFormatIconBaseCurrency:
				{
					return Resource.Drawable.label_format_icon_base_currency;
				}
				case SheetDrawingParameterIcon.LabelFormatIconTargetPrice:
				{
					return Resource.Drawable.label_format_icon_target_price;
				}
				case SheetDrawingParameterIcon.LabelFormatIconTargetPips:
				{
					return Resource.Drawable.label_format_icon_target_pips;
				}
				case SheetDrawingParameterIcon.LabelFormatIconTargetCurrency:
				{
					return Resource.Drawable.label_format_icon_target_currency;
				}
				// Line style has only solid and dash, and line thickness has thin, normal and
				// thick.
				case SheetDrawingParameterIcon.LineStyleIconSolid:
				{
					return Resource.Drawable.line_style_icon_solid;
				}
				case SheetDrawingParameterIcon.LineStyleIconDash:
				{
					return Resource.Drawable.line_style_icon_dash;
				}
				case SheetDrawingParameterIcon.LineThicknessIconThin:
				{
					return Resource.Drawable.line_thickness_icon_thin;
				}
				case SheetDrawingParameterIcon.LineThicknessIconNormal:
				{
					return Resource.Drawable.line_thickness_icon_normal;
				}
				case SheetDrawingParameterIcon.LineThicknessIconThick:
				{
					return Resource.Drawable.line_thickness_icon_thick;
				}
				// Any other value throws ArgumentOutOfRangeException carrying the value, so a new
				// icon kind needs a case here before it is bound.
				default:
				{
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
				}
			}
		}
	}
}
