/*
 * Maps times to horizontal pixels and pixels back to the user's time.
 */
using System;

namespace Mobile.ViewModels.Chart
{
    public interface IRoiDateTimeTransformation
    {
        double GetPixelByDateTime(DateTime dateTime);

        DateTime GetUserDateTimeByPixel(double pixel);
    }
}
