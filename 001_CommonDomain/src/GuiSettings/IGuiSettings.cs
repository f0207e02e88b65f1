using Common.Domain.Application.Ready;
using Core.GuiSettings.Model;

namespace Common.Domain.GuiSettings
{
    /// <summary>
    /// One section of the broker's GUI settings.
    /// </summary>
    public interface IGuiSettings<out TSection> : IReadyStatusProvider where TSection : SettingsSection
    {
        /// <summary>
        /// Null when the stored section cannot be read.
        /// </summary>
        TSection Section { get; }
    }
}
