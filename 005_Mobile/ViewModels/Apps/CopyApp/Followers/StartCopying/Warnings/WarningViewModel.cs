/*
 * Turns a broken start-copying rule into a warning line: the rule kind's name is split into words,
 * lower-cased with the first letter capitalised, and the line counts as an error for any result
 * other than Warning.
 */
using System.Text.RegularExpressions;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.Warnings
{
    /// <summary>
    /// A copying rule the chosen account breaks, worded from the rule's kind.
    /// </summary>
    public sealed class WarningViewModel : ViewModelBase, IWarningViewModel
    {
        public WarningViewModel(IStartCopyRule rule)
        {
            // The regex inserts a space wherever a lower-case letter meets an upper-case one, so a
            // kind named FooBar becomes "foo bar" and then "Foo bar".
            string words = Regex.Replace(rule.RuleKind.ToString(), "(?<=[a-z])(?=[A-Z])", " ").ToLowerInvariant();
            Message = char.ToUpperInvariant(words[0]) + words.Substring(1);
            IsError = rule.Result != RuleResult.Warning;
        }

        public string Message { get; }

        public bool IsError { get; }

        public bool HasTooltip => false;

        public IMobileCommand ShowTooltipCommand { get; } = new MobileCommand(null);
    }
}
