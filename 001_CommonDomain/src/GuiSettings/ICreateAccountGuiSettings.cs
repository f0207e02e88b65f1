/*
 * Create-account GUI settings; the out parameter lets a derived section type pass as its base.
 */
using Core.GuiSettings.Model;

namespace Common.Domain.GuiSettings
{
    public interface ICreateAccountGuiSettings<out TSection> : IGuiSettings<TSection> where TSection : SettingsSection
    {
    }
}
