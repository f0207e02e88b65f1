/*
 * Runs the account activation screen, which stacks three collapsible sections (details,
 * questionnaire, final) inside one scroll view and keeps whichever section is expanded in view.
 * When the layout is created, it subscribes to each section's inflation and expansion events.
 * Before a section expands, the scroll resets to the top. After it expands, or once the first
 * expanded section has inflated its properties, a short UI-thread timer calls
 * ScrollToCurrentSection. Bindings attach each section to its view model, swap a loading view for
 * the scroll view on IsInitialized, and drive the continue/activate button's command, text and
 * colour.
 */
using System;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.Core.View;
using AndroidX.Core.Widget;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Timers;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.ProfileManagement.FinalSection;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Kyc.Sections;
using Mobile.ViewModels.Kyc.Sections.Final;
using Mobile.ViewModels.Kyc.Sections.Questionnaire;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.miriNex.Views.ProfileManagement
{
	public class ActivateAccountView : BaseFullScreenFragment<ActivateAccountViewModel>
	{
		private Color _continueOrActivateCommandColor;
		/// <summary>
		/// Works as a one-shot delay: ScrollToCurrentSection stops it on its first tick, so each
		/// Start produces a single scroll about 0.2 s later, after the expanded section has been
		/// laid out and its Y position can be read.
		/// </summary>
		private IUIThreadTimer _scrollToCurrentSectionTimer;

		protected override int LayoutId => Resource.Layout.ActivateAccountView;

		private ActivateAccountEditableSectionView DetailsSection => FindViewById<ActivateAccountEditableSectionView>(Resource.Id.activateAccountView_sections_details);
		
		private ActivateAccountEditableSectionView QuestionnaireSection => FindViewById<ActivateAccountEditableSectionView>(Resource.Id.activateAccountView_sections_questionnaire);
		
		private FinalSectionView FinalSection => FindViewById<FinalSectionView>(Resource.Id.activateAccountView_sections_final);
		
		private NestedScrollView ContentScrollView => FindViewById<NestedScrollView>(Resource.Id.activateAccountView_contentScrollView);
		
		private Button ContinueOrActivateButton => FindViewById<Button>(Resource.Id.activateAccountView_continueOrActivateButton);

		[UsedImplicitly]
		public Color ContinueOrActivateCommandColor
		{
			get => _continueOrActivateCommandColor;
			[UsedImplicitly]
			set
			{
				// The field has to be stored before the drawable is built, because
				// CreateStateListDrawable reads it for the default state.
				_continueOrActivateCommandColor = value;

				//So basically we should update the background here, not through binding,
				//since this property is not a part of the MvvmCross property workflow.
				ContinueOrActivateButton.Background = CreateStateListDrawable();
			}
		}

		protected override void OnLayoutCreated()
		{
			base.OnLayoutCreated();

			// These subscriptions exist only to scroll once the screen first shows;
			// OnSectionsPropertiesInflated removes them again.
			DetailsSection.PropertiesInflated += OnSectionsPropertiesInflated;
			QuestionnaireSection.PropertiesInflated += OnSectionsPropertiesInflated;
			FinalSection.PropertiesInflated += OnSectionsPropertiesInflated;
			
			_scrollToCurrentSectionTimer = Resolver.Instance.Resolve<IUIThreadTimerFactory>().CreateUIThreadTimer(ScrollToCurrentSection, 0.2.Seconds());
			
			DetailsSection.BeforeExpanded += OnBeforeSectionExpanded;
			QuestionnaireSection.BeforeExpanded += OnBeforeSectionExpanded;
			FinalSection.BeforeExpanded += OnBeforeSectionExpanded;
			
			DetailsSection.AfterExpanded += OnAfterSectionExpanded;
			QuestionnaireSection.AfterExpanded += OnAfterSectionExpanded;
			FinalSection.AfterExpanded += OnAfterSectionExpanded;
		}

		/// <summary>
		/// Keeps listening until some section is both expanded and inflated, then unsubscribes from
		/// all three so later inflations never retrigger the initial scroll. If no section is
		/// expanded yet, nothing happens.
		/// </summary>
		private void OnSectionsPropertiesInflated(object sender, EventArgs eventArgs)
		{
			if (DetailsSection.IsExpanded && DetailsSection.IsPropertiesInflated
				|| QuestionnaireSection.IsExpanded && QuestionnaireSection.IsPropertiesInflated
				|| FinalSection.IsExpanded && FinalSection.IsPropertiesInflated)
			{
				DetailsSection.PropertiesInflated -= OnSectionsPropertiesInflated;
				QuestionnaireSection.PropertiesInflated -= OnSectionsPropertiesInflated;
				FinalSection.PropertiesInflated -= OnSectionsPropertiesInflated;
				
				_scrollToCurrentSectionTimer.Start();
			}
		}

		private void OnAfterSectionExpanded(object sender, EventArgs e)
		{
			_scrollToCurrentSectionTimer.Start();
		}

		private void OnBeforeSectionExpanded(object sender, EventArgs e)
		{
			// Resets the scroll before the layout changes, so the delayed smooth scroll that
			// follows always starts from offset 0.
			ContentScrollView.ScrollTo(0, 0);
		}

		private void ScrollToCurrentSection()
		{
			// Stopping first turns the repeating timer into a single delayed call.
			_scrollToCurrentSectionTimer.Stop();

			// Halts any nested scroll still in progress, such as a fling, so it does not fight the
			// smooth scroll below.
			ViewCompat.StopNestedScroll(ContentScrollView);
			
			// Checks run in section order and the first expanded section wins. Details sits at the
			// top, so its offset is simply 0. If no section is expanded, the scroll is left as it
			// is.
			if (DetailsSection.IsExpanded)
			{
				ContentScrollView.SmoothScrollTo(0, 0);
				
				return;
			}
			
			if (QuestionnaireSection.IsExpanded)
			{
				// GetY is the section's top edge within the scroll content, used directly as the
				// scroll offset; the cast truncates, so 412.7 becomes 412.
				ContentScrollView.SmoothScrollTo(0, (int)QuestionnaireSection.GetY());
				
				return;
			}
			
			if (FinalSection.IsExpanded)
			{
				ContentScrollView.SmoothScrollTo(0, (int)FinalSection.GetY());
			}
		}

		/// <summary>
		/// Only the expansion handlers are removed here; the PropertiesInflated handlers are
		/// removed in OnSectionsPropertiesInflated. The timer is null-checked because it only
		/// exists after OnLayoutCreated.
		/// </summary>
		protected override void OnLayoutDestroy()
		{
			DetailsSection.BeforeExpanded -= OnBeforeSectionExpanded;
			QuestionnaireSection.BeforeExpanded -= OnBeforeSectionExpanded;
			FinalSection.BeforeExpanded -= OnBeforeSectionExpanded;
			
			DetailsSection.AfterExpanded -= OnAfterSectionExpanded;
			QuestionnaireSection.AfterExpanded -= OnAfterSectionExpanded;
			FinalSection.AfterExpanded -= OnAfterSectionExpanded;
			
			_scrollToCurrentSectionTimer?.Dispose();
			
			base.OnLayoutDestroy();
		}

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<ActivateAccountViewModel>, ActivateAccountViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			var titleTextView = FindViewById<TextView>(Resource.Id.activateAccountView_headerView_titleTextView);
			var loadingView = FindViewById<View>(Resource.Id.activateAccountView_loadingView);

			bindingSet.BindText(titleTextView, model => model.TitleText)
					  .BindDataContext(DetailsSection, model => model.DetailsSectionViewModel)
					  .BindDataContext(QuestionnaireSection, model => model.QuestionnaireSectionViewModel)
					  .BindDataContext(FinalSection, model => model.FinalSectionViewModel)
					  .BindInvertedVisibility(loadingView, model => model.IsInitialized)
					  .BindVisibility(ContentScrollView, model => model.IsInitialized);

			bindingSet.BindClickAndEnability(ContinueOrActivateButton, model => model.ContinueOrActivateCommand)
					  .BindText(ContinueOrActivateButton, model => model.ContinueOrActivateCommandText)
					  .BindProperty(this,
									v => v.ContinueOrActivateCommandColor,
									vm => vm.ContinueOrActivateCommandColor,
									PclColorToAndroidColorConverter.Instance);
		}

		/// <summary>
		/// StateListDrawable uses the first entry whose states match, so the order matters.
		/// Disabled beats pressed, so a disabled button never shows the brand colour, and the empty
		/// state set matches anything, acting as the fallback with the bound colour.
		/// </summary>
		private StateListDrawable CreateStateListDrawable()
		{
			var result = new StateListDrawable();

			// A negated attribute id means "state absent", so this entry matches when the button
			// is not enabled.
			result.AddState(new[] { -Android.Resource.Attribute.StateEnabled }, new ColorDrawable(Resource.Color.systemDynamic1_dark_disabled.ColorFromResourceId()));
			result.AddState(new[] { Android.Resource.Attribute.StatePressed }, new ColorDrawable(Resource.Color.primaryBrand.ColorFromResourceId()));
			result.AddState(new int[0], new ColorDrawable(_continueOrActivateCommandColor));

			return result;
		}
	}
}
