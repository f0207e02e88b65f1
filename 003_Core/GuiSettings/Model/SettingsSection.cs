namespace Core.GuiSettings.Model
{
    /// <summary>
    /// A section of the broker's GUI settings, stored under <see cref="SectionName"/>.
    /// </summary>
    public abstract class SettingsSection
    {
        public abstract string SectionName { get; }
    }
}
