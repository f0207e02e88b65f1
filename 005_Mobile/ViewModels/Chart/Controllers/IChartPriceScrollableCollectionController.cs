/*
 * Disposable controller contract that declares no members of its own.
 */
using System;

namespace Mobile.ViewModels.Chart.Controllers
{
    public interface IChartPriceScrollableCollectionController : IDisposable
    {
    }
}
