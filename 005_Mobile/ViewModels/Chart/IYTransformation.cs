namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// Maps prices to vertical pixels of a panel and back; y grows downwards.
    /// </summary>
    public interface IYTransformation
    {
        double GetPixelByPrice(double price);

        double GetPriceByPixel(double pixel);

        IYTransformation MoveByPixels(double pixels);

        IYTransformation Scale(double scaleFactor);
    }
}
