// Stand-in for MvvmCross: anything that holds a data context.
namespace MvvmCross.Platform.Core
{
    public interface IDataContextConsumer
    {
        object DataContext { get; set; }
    }
}
