using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Controls.BalanceLine
{
    /// <summary>
    /// True while the balance line is to be hidden because the keyboard is shown.
    /// </summary>
    public interface IKeyboardBasedHideBalanceLineValueSource : IValueSource<bool>
    {
    }
}
