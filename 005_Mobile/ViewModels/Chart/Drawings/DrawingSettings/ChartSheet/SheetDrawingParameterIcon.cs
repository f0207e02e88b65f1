/*
 * Icons for sheet parameters, grouped by prefix into label alignment, label format, line style and
 * line thickness. The members take the implicit values 0 to 18 in declaration order, so inserting
 * or reordering changes the numbers of those after it.
 */
namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
    public enum SheetDrawingParameterIcon
    {
        LabelAlignIconCenter,
        LabelAlignIconCenterTop,
        LabelAlignIconInsideTop,
        LabelAlignIconLeft,
        LabelAlignIconLeftClose,
        LabelAlignIconTop,
        LabelFormatIconBaseCurrency,
        LabelFormatIconBasePips,
        LabelFormatIconBasePrice,
        LabelFormatIconInternational,
        LabelFormatIconStars,
        LabelFormatIconTargetCurrency,
        LabelFormatIconTargetPips,
        LabelFormatIconTargetPrice,
        LineStyleIconDash,
        LineStyleIconSolid,
        LineThicknessIconNormal,
        LineThicknessIconThick,
        LineThicknessIconThin
    }
}
