/*
 * Text and image shared by both BBSP details screens: title, conviction, description and its
 * update beside a WasUpdated flag, and the image as raw bytes.
 */
using System.ComponentModel;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.Details
{
    public interface IBbspTargetCommonDetailsViewModel : INotifyPropertyChanged
    {
        string TargetTitle { get; }

        string Conviction { get; }

        string Description { get; }

        string DescriptionUpdate { get; }

        bool WasUpdated { get; }

        byte[] ImageData { get; }
    }
}
