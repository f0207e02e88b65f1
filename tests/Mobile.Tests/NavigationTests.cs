/*
 * Drives a real NavigationService over a real UIThreadBackStack, and checks the views the stack
 * asks an adapter to add, show and remove. The adapter only records those calls in lists. The
 * container is substituted so that each Resolve builds the requested view model, and both
 * executors run actions inline. Because of that, every navigation has finished before the next
 * assertion runs. Screens may be navigated to before any adapter is attached; the first test
 * checks that the stack then hands their views to the adapter when Attach is called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Core.Container;
using Mobile.Infrastructure.Threading;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.BackStack;
using Mobile.ViewModels.Services.Navigation.Registry;
using NSubstitute;
using Xunit;

namespace Mobile.Tests
{
    public class NavigationTests
    {
        /// <summary>
        /// Shared by both tests: its lists collect every view the back stack adds, shows or
        /// removes.
        /// </summary>
        private readonly Adapter _adapter = new Adapter();
        private readonly UIThreadBackStack _backStack = new UIThreadBackStack();
        private readonly IComponentContext _context = Substitute.For<IComponentContext>();
        private readonly NavigationService _navigation;

        public NavigationTests()
        {
            // The Returns overload that takes a lambda runs on every call, so each Resolve yields
            // a new view model instead of one shared instance.
            _context.Resolve<FirstViewModel>().Returns(_ => new FirstViewModel());
            _context.Resolve<SecondViewModel>().Returns(_ => new SecondViewModel());
            // Both executor arguments get an InlineExecutor, which runs each action at once on the
            // calling thread, so no navigation waits on a dispatcher.
            _navigation = new NavigationService(_context, _backStack, new InlineExecutor(), new InlineExecutor(), new ActiveTabViewModelRegistry());
        }

        [Fact]
        public void ScreensOpenedBeforeTheContainerAttachesAreShownOnAttachAndBackShowsThePreviousOne()
        {
            // No adapter is attached yet, so these two navigations can only be held by the back
            // stack.
            _navigation.Navigate<FirstViewModel>();
            _navigation.Navigate<SecondViewModel>();
            // Attach receives the recording adapter and an activator that wraps each back-stack
            // item in a plain View.
            _backStack.Attach(_adapter, new Activator());

            // Views are added oldest first: FirstViewModel, then SecondViewModel.
            Assert.Equal(new[] { typeof(FirstViewModel), typeof(SecondViewModel) }, _adapter.Added.Select(v => v.BackStackItem.ViewModelType));
            Assert.IsType<SecondViewModel>(_backStack.BackStack.Last().ViewModel);

            // GoBack returns true while a previous screen exists: it removes the top view and
            // shows the one below it.
            Assert.True(_navigation.GoBack());
            Assert.Equal(typeof(SecondViewModel), _adapter.Removed.Single().BackStackItem.ViewModelType);
            Assert.Equal(typeof(FirstViewModel), _adapter.Shown.Single().BackStackItem.ViewModelType);
            // With one screen left there is nothing to go back to, so GoBack returns false.
            Assert.False(_navigation.GoBack());
        }

        [Fact]
        public void NavigateAsRootLeavesOnlyTheNewScreen()
        {
            _backStack.Attach(_adapter, new Activator());
            _navigation.Navigate<FirstViewModel>();
            // Navigating as root removes the earlier screen, so the stack ends with exactly one
            // item.
            _navigation.NavigateAsRoot<SecondViewModel>();

            Assert.Equal(typeof(SecondViewModel), _backStack.BackStack.Single().ViewModelType);
            Assert.Equal(typeof(FirstViewModel), _adapter.Removed.Single().BackStackItem.ViewModelType);
            // The view added last is the one the back stack reports as its top view.
            Assert.Same(_backStack.TopView, _adapter.Added.Last());
        }

        /// <summary>
        /// Implements both executor interfaces, so a single class serves the UI-thread role and the
        /// main-thread role.
        /// </summary>
        private sealed class InlineExecutor : IUIThreadExecutor, IMainThreadExecutor
        {
            /// <summary>
            /// Reports the thread it is queried on, so the executor always appears to be running on
            /// the current thread.
            /// </summary>
            public int? ThreadId => Environment.CurrentManagedThreadId;

            public void Execute(Action action) => action();
        }

        private sealed class View : IBackStackView
        {
            public IBackStackItem BackStackItem { get; set; }

            public void Initialize()
            {
            }
        }

        private sealed class Activator : IBackStackViewActivator
        {
            public IBackStackView Create(IBackStackItem backStackItem) => new View { BackStackItem = backStackItem };
        }

        private sealed class Adapter : IBackStackViewsManagerAdapter
        {
            public List<IBackStackView> Added { get; } = new List<IBackStackView>();

            public List<IBackStackView> Removed { get; } = new List<IBackStackView>();

            public List<IBackStackView> Shown { get; } = new List<IBackStackView>();

            /// <summary>
            /// Set by add and show but not by remove, so after a removal it still points at the
            /// last view added or shown.
            /// </summary>
            public IBackStackView ProspectiveTop { get; private set; }

            /// <summary>
            /// Views added minus views removed; Except also drops duplicates, so a view added twice
            /// appears once.
            /// </summary>
            public IEnumerable<IBackStackView> BackStackViews => Added.Except(Removed);

            public IEnumerable<object> AllViews => BackStackViews;

            public void AddAsync(IBackStackView view)
            {
                Added.Add(view);
                ProspectiveTop = view;
            }

            public void ShowAsync(IBackStackView view)
            {
                Shown.Add(view);
                ProspectiveTop = view;
            }

            public void RemoveAsync(IBackStackView backStackView)
            {
                Removed.Add(backStackView);
            }
        }

        public class FirstViewModel : INavigatableViewModel
        {
            public event PropertyChangedEventHandler PropertyChanged;

            public string AnalyticScreenId => "First";
        }

        /// <summary>
        /// Inherits AnalyticScreenId "First", so the tests tell the screens apart only by view
        /// model type.
        /// </summary>
        public class SecondViewModel : FirstViewModel
        {
        }
    }
}
