using System.ComponentModel;
using Common.Domain.Broker;
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Accounts.Selector
{
    /// <summary>
    /// The logo of an account's broker; shown only for brokers other than the app's own.
    /// </summary>
    public interface IBrokerLogoViewModel : INotifyPropertyChanged
    {
        IBrokerLogo PlatformImageWrapper { get; }

        string FirstLetterOfBrokerTitle { get; }

        /// <summary>The background of the letter when the broker has no image.</summary>
        Color Color { get; }

        bool IsVisible { get; }
    }
}
