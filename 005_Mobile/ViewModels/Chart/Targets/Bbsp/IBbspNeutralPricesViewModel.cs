/*
 * Three resist and three support prices of a neutral BBSP target, as ready display strings; the
 * first of each is unnumbered.
 */
using System.ComponentModel;

namespace Mobile.ViewModels.Chart.Targets.Bbsp
{
    public interface IBbspNeutralPricesViewModel : INotifyPropertyChanged
    {
        string ResistPrice { get; }

        string Resist2Price { get; }

        string Resist3Price { get; }

        string SupportPrice { get; }

        string Support2Price { get; }

        string Support3Price { get; }
    }
}
