/*
 * Lets view models ask the UI layer to hide the on-screen keyboard.
 */
namespace Mobile.ViewModels.Services
{
    public interface IHideKeyboardUIThreadService
    {
        void HideKeyboard();
    }
}
