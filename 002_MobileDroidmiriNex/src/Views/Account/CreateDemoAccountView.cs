namespace Mobile.Droid.miriNex.Views.Account
{
#if !(DEBUG && DETAIL_DEBUG)
	using JetBrains.Annotations;
#endif
	using global::MvvmCross.Binding.BindingContext;
	using Mobile.ViewModels.CreateAccount.Demo;
	using Extensions;
	using Mobile.Droid.miriNex.Extensions;

#if !(DEBUG && DETAIL_DEBUG)
	[UsedImplicitly]
#endif
	public class CreateDemoAccountView : BaseFullScreenFragment<ICreateDemoAccountViewModel>
	{
		protected override int LayoutId => Droid.Resource.Layout.create_demo_account_view;

		private CreateDemoAccountFormView Form => FindViewById<CreateDemoAccountFormView>(Droid.Resource.Id.demoAccountFormView);

		protected override void CreateBindings(Android.Views.View view, MvxFluentBindingDescriptionSet<BaseFragment<ICreateDemoAccountViewModel>, ICreateDemoAccountViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			bindingSet.BindDataContext(Form, vm => vm.FormViewModel)
							 .BindVisibility(Form, vm => vm.IsInitialized);
		}
	}
}
