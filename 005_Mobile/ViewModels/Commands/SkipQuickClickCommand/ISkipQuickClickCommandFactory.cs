using System;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Commands.SkipQuickClickCommand
{
    /// <summary>
    /// Wraps a command so that executions closer together than an interval run only once.
    /// </summary>
    public interface ISkipQuickClickCommandFactory
    {
        /// <summary>The caller owns the wrapper; disposing it leaves the wrapped command alive.</summary>
        IMobileCommand Create(IMobileCommand command, TimeSpan minimalInterval);
    }
}
