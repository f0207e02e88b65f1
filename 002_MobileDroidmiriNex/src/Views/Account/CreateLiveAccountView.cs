namespace Mobile.Droid.miriNex.Views.Account
{
#if !(DEBUG && DETAIL_DEBUG)
	using JetBrains.Annotations;
#endif
	using global::MvvmCross.Binding.BindingContext;
	using Mobile.ViewModels.CreateAccount.Live;
	using Extensions;
	using Mobile.Droid.miriNex.Extensions;

#if !(DEBUG && DETAIL_DEBUG)
	[UsedImplicitly]
#endif
	public class CreateLiveAccountView : BaseFullScreenFragment<ICreateLiveAccountViewModel>
	{
		protected override int LayoutId => Droid.Resource.Layout.create_live_account_view;

		private CreateLiveAccountFormView Form => FindViewById<CreateLiveAccountFormView>(Droid.Resource.Id.liveAccountFormView);

		protected override void CreateBindings(Android.Views.View view, MvxFluentBindingDescriptionSet<BaseFragment<ICreateLiveAccountViewModel>, ICreateLiveAccountViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			bindingSet.BindDataContext(Form, vm => vm.FormViewModel)
							 .BindVisibility(Form, vm => vm.IsInitialized);
		}
	}
}
