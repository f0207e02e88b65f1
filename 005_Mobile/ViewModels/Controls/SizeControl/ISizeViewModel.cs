/*
 * Lets a size control bind its values and the limited-risk flag and watch them for changes.
 */
using System.ComponentModel;

namespace Mobile.ViewModels.Controls.SizeControl
{
    public interface ISizeViewModel : INotifyPropertyChanged
    {
        ISizeValuesViewModel SizeValuesViewModel { get; }

        bool IsLimitedRiskAccount { get; }
    }
}
