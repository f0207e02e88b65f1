/*
 * Exposes a MainActivity through one get-only property.
 */
using Core.Framework.Extension.Tasks;
using Mobile.Droid.miriNex.Views.Main;
using MainActivity = Mobile.Droid.miriNex.Views.Main.MainActivity;

namespace Mobile.Droid.miriNex.Infrastructure.App
{
    public interface IMainThreadMainActivityProvider
    {
        MainActivity MainActivity { get; }
    }
}
