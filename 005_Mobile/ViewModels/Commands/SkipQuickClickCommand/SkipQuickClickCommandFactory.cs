/*
 * Builds SkipQuickClickCommand wrappers and is exported as one shared instance, which fits because
 * it keeps no state and each call returns a new wrapper.
 */
using System;
using Core.Container.Attributes;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Commands.SkipQuickClickCommand
{
    [Export(typeof(ISkipQuickClickCommandFactory), InstanceKind.SingleInstance)]
    public sealed class SkipQuickClickCommandFactory : ISkipQuickClickCommandFactory
    {
        public IMobileCommand Create(IMobileCommand command, TimeSpan minimalInterval)
        {
            return new SkipQuickClickCommand(command, minimalInterval);
        }
    }
}
