/*
 * Maps each tutorial step to the views it highlights, each wrapped with its margins, frame
 * drawable and visibility flag. Views inside fragments are looked up through the main activity's
 * tutorial back stack adapter and others directly in the activity. The drawer button is taken as a
 * child of the start toolbar. A view that isn't found still yields an item with a null Item, so a
 * step's array length depends only on the step. When mainActivity is null every lookup gives null,
 * but the items are still built.
 */
using Android.Views;
using Common.Domain.Tutorial;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.miriNex.Views.Tutorial.Models;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.miriNex.Views.Tutorial.Utilities
{
    public static class HighlightedItemsProvider
    {
        /// <summary>
        /// Position of the drawer button among the toolbarStart children, which depends on the
        /// toolbar's child order.
        /// </summary>
        private const int DrawerButtonIndex = 1;

        public static HighlightedItem[] Get(TutorialStep tutorialStep, MainActivity mainActivity)
        {
            var fragmentManagerAdapter = mainActivity?.FragmentManagerAdapterForTutorial;

            switch (tutorialStep)
            {
                case TutorialStep.Step5:
                    return new []
                    {
                        new HighlightedItem(GetView(Resource.Id.symbolsRecyclerView, fragmentManagerAdapter), 16, 16, 6, 0)
                    };
                // The bid and ask text views get two separate frames with slightly different
                // margins.
                case TutorialStep.Step6:
                    return new[]
                    {
                        new HighlightedItem(GetView(Resource.Id.symbolBidTextView, fragmentManagerAdapter), 0, -4, -4, -2),
                        new HighlightedItem(GetView(Resource.Id.symbolAskTextView, fragmentManagerAdapter), -2, -4, -4, -4)
                    };
                case TutorialStep.Step7:
                    return new[]
                    {
                        new HighlightedItem(GetView(Resource.Id.chartFragmentContainerView, fragmentManagerAdapter), 4, 4, 4, 4)
                    };
                // The two expandable containers get the buy and sell frame drawables instead of
                // the default frame.
                case TutorialStep.Step8:
                    return new[]
                    {
                        new HighlightedItem(GetView(Resource.Id.expandableBottomContainer, fragmentManagerAdapter), -10, -10, -10, -10, Resource.Drawable.tutorial_frame_buy),
                        new HighlightedItem(GetView(Resource.Id.expandableTopContainer, fragmentManagerAdapter), -10, -10, -10, -10, Resource.Drawable.tutorial_frame_sell),
                    };
                case TutorialStep.Step9:
                    return new[]
                    {
                        new HighlightedItem(GetView(Resource.Id.expandableTopContainer, fragmentManagerAdapter), -10, -10, -10, -10, Resource.Drawable.tutorial_frame_sell),
                    };
                case TutorialStep.Step10:
                    return new[]
                    {
                        new HighlightedItem(GetView(Resource.Id.expandableBottomContainer, fragmentManagerAdapter), -10, -10, -10, -10, Resource.Drawable.tutorial_frame_buy),
                    };
                case TutorialStep.Step12:
                    return new[]
                    {
                        new HighlightedItem(GetView(Resource.Id.chartBelowContainerTabLayout, fragmentManagerAdapter), -4, -4, -2, -2),
                    };
                // Steps 13 to 16 all highlight the same news tab layout.
                case TutorialStep.Step13:
                case TutorialStep.Step14:
                case TutorialStep.Step15:
                case TutorialStep.Step16:
                    return new[]
                    {
                        new HighlightedItem(GetView(Resource.Id.newsBelowContainerTabLayout, fragmentManagerAdapter), -4, -4, -4, -4)
                    };
                // Step0, Step31 and Step33 highlight the drawer button; Step33 also highlights the
                // trading bottom panel.
                case TutorialStep.Step0:
                    return new []
                    {
                        GetDrawerButton(mainActivity),
                    };
                case TutorialStep.Step17:
                case TutorialStep.Step19:
                    return new []
                    {
                        new HighlightedItem(GetView(Resource.Id.indicatorsRecyclerView, fragmentManagerAdapter), 4, 4, 4, 4),
                    };
                // The only item built with checkVisibility false.
                case TutorialStep.Step21:
                    return new []
                    {
                        new HighlightedItem(GetViewFromActivity(Resource.Id.tradingContainer, mainActivity), 0, 0, -4, -4, checkVisibility: false),
                    };
                case TutorialStep.Step23:
                case TutorialStep.Step26:
                    return new[]
                    {
                        new HighlightedItem(GetViewFromActivity(Resource.Id.tradingBottomPanel, mainActivity), -4, -4, -4, -4),
                    };
                case TutorialStep.Step24:
                    return new[]
                    {
                        new HighlightedItem(GetView(Resource.Id.buttonAdd, fragmentManagerAdapter), -4, -4, -4, -4),
                        new HighlightedItem(GetView(Resource.Id.protectionRoot, fragmentManagerAdapter), 0, 0, 0, 0)
                    };
                case TutorialStep.Step31:
                    return new[]
                    {
                        GetDrawerButton(mainActivity),
                    };
                // Both views here come from the activity rather than from the back stack adapter.
                case TutorialStep.Step32:
                    return new[]
                    {
                        new HighlightedItem(GetViewFromActivity(Resource.Id.tradingBottomPanel, mainActivity), -4, -4, -4, -4),
                        new HighlightedItem(GetViewFromActivity(Resource.Id.saveButton, mainActivity), -4, 0, -4, -4),
                    };
                case TutorialStep.Step33:
                    return new[]
                    {
                        GetDrawerButton(mainActivity),
                        new HighlightedItem(GetViewFromActivity(Resource.Id.tradingBottomPanel, mainActivity), -4, -4, -4, -4),
                    };

                case TutorialStep.Step36:
                case TutorialStep.Step37:
                    return new[]
                    {
                        new HighlightedItem(GetViewFromActivity(Resource.Id.saveButton, mainActivity), -4, 0, -4, -4)
                    };
                // Any other step, including Step34 and Step35, which
                // WaitForTutorialIfNeededService still waits on, highlights nothing.
                default:
                    return new HighlightedItem[0];
            }
        }
        
        /// <summary>
        /// Returns null when the adapter is null or no view with the id is found through it.
        /// </summary>
        private static View? GetView(int highlightedItemId, IBackStackViewsManagerAdapter? fragmentManagerAdapter)
        {
            return fragmentManagerAdapter?.FindViewById<View?>(highlightedItemId);
        }

        /// <summary>
        /// Searches the activity's own view hierarchy; returns null when the activity is null or no
        /// view matches.
        /// </summary>
        private static View? GetViewFromActivity(int highlightedItemId, MainActivity? activity)
        {
            return activity?.FindViewById<View?>(highlightedItemId);
        }

        /// <summary>
        /// toolbarStart is cast to an AppCompat Toolbar. If it is missing, of another type, or has
        /// no child at DrawerButtonIndex, the item's view is null. Margins are 4 dp on every side,
        /// with the default frame.
        /// </summary>
        private static HighlightedItem GetDrawerButton(MainActivity? mainActivity)
        {
            var toolbarStart = GetViewFromActivity(Resource.Id.toolbarStart, mainActivity) as AndroidX.AppCompat.Widget.Toolbar;
            return new HighlightedItem(
                    toolbarStart?.GetChildAt(DrawerButtonIndex),
                    4,
                    4,
                    4,
                    4);
        }
    }
}
