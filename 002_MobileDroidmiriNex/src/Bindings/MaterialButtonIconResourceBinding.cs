using Google.Android.Material.Button;
using MvvmCross.Binding.Droid.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Sets the button's icon from a drawable resource id; 0 removes the icon.
    /// </summary>
    public class MaterialButtonIconResourceBinding : MvxAndroidTargetBinding<MaterialButton, int>
    {
        public MaterialButtonIconResourceBinding(MaterialButton button) : base(button)
        {
        }

        protected override void SetValueImpl(MaterialButton target, int value)
        {
            target.SetIconResource(value);
        }
    }
}
