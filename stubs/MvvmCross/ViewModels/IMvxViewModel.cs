// Stand-in for MvvmCross: a view model and the lifecycle calls its view makes.
using System.Threading.Tasks;

namespace MvvmCross.ViewModels
{
    public interface IMvxViewModel
    {
        void ViewCreated();

        void ViewAppearing();

        void ViewAppeared();

        void ViewDisappearing();

        void ViewDisappeared();

        void ViewDestroy(bool viewFinishing = true);

        void Prepare();

        Task Initialize();
    }
}
