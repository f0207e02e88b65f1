/*
 * Prepares a broker's small logo for display, with a letter-and-colour fallback, and hides the
 * logo for the build's own broker. The repository decides which logo to use. When it returns a
 * coloured-letter logo, that logo's letter and colour are used. Otherwise the first letter of the
 * title is shown on the Color8E8E93 colour.
 */
using System;
using System.Globalization;
using Common.Domain.Application.Configuration;
using Common.Domain.Broker;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Accounts.Selector
{
    public sealed class BrokerLogoViewModel : ViewModelBase, IBrokerLogoViewModel
    {
        public BrokerLogoViewModel(IBrokerLogoRepository logoRepository, IBuildConfiguration buildConfiguration, string brokerName, string brokerTitle)
        {
            PlatformImageWrapper = logoRepository.GetSmallLogo(brokerName, brokerTitle);
            // The comparison ignores case, so any casing of OriginalBrokerName hides the logo.
            IsVisible = !string.Equals(brokerName, buildConfiguration.OriginalBrokerName, StringComparison.OrdinalIgnoreCase);
            if (PlatformImageWrapper is ColoredLetterBrokerLogo letterLogo)
            {
                FirstLetterOfBrokerTitle = letterLogo.Letter;
                Color = ToColor(letterLogo.Color);
            }
            else
            {
                // A null or empty title gives an empty letter instead of throwing on Substring.
                FirstLetterOfBrokerTitle = string.IsNullOrEmpty(brokerTitle) ? string.Empty : brokerTitle.Substring(0, 1).ToUpperInvariant();
                Color = ToColor(BrokerLogoColor.Color8E8E93);
            }
        }

        public IBrokerLogo PlatformImageWrapper { get; }

        public string FirstLetterOfBrokerTitle { get; }

        public Color Color { get; }

        public bool IsVisible { get; }

        private static Color ToColor(BrokerLogoColor logoColor)
        {
            // The member's name carries the hex value, e.g. ColorFF375F.
            int rgb = int.Parse(logoColor.ToString().Substring("Color".Length), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            // Trace for ColorFF375F: the prefix is cut, leaving "FF375F", which parses to
            // 0xFF375F. That splits into red 0xFF, green 0x37 and blue 0x5F, with full alpha.
            return Color.FromArgb(255, (rgb >> 16) & 0xFF, (rgb >> 8) & 0xFF, rgb & 0xFF);
        }
    }
}
