/*
 * One value in a panel title: its display text, colour and visibility.
 */
using System.ComponentModel;
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Chart.Panels.Title
{
    public interface IPanelValueViewModel : INotifyPropertyChanged
    {
        string DisplayValue { get; }

        Color Color { get; }

        bool IsVisible { get; }
    }
}
