// Stand-in for MvvmCross: binding directions.
namespace MvvmCross.Binding
{
    public enum MvxBindingMode
    {
        Default,
        TwoWay,
        OneWay,
        OneTime,
        OneWayToSource
    }
}
