// Stand-in for MvvmCross: converts values between a binding's source and target.
namespace MvvmCross.Platform.Converters
{
    public interface IValueConverter
    {
        object Convert(object value, object parameter);

        object ConvertBack(object value, object parameter);
    }
}
