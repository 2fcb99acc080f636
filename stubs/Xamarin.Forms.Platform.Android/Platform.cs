// Stand-in for the part of Xamarin.Forms' Android platform that shows pages (Platform, the page and
// navigation renderers, the popup manager). It holds the application's main page and modal stack
// (it is the Application's NavigationProxy.Inner), marks the elements it shows as platform-enabled
// (IVisualElementController.IsPlatformEnabled), sends Appearing/Disappearing when the page on
// screen changes (main page set, modal push/pop, NavigationPage push/pop/pop-to-root), and answers
// the alerts that pages send through MessagingCenter.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    internal sealed class Platform : INavigation, IDisposable
    {
        readonly AndroidHost _host;
        readonly List<Page> _modals = new List<Page>();
        Page _root;
        bool _attached;

        public Platform(AndroidHost host)
        {
            _host = host;
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, arguments) => _host.OnAlert(page, arguments));
        }

        // The page on screen: the top modal page, else the main page.
        Page Displayed => _modals.Count > 0 ? _modals[_modals.Count - 1] : _root;

        // The innermost page on screen, inside navigation pages.
        public Page CurrentPage => Innermost(Displayed);

        public IReadOnlyList<Page> ModalStack => _modals.AsReadOnly();

        // As on Android, only modal navigation is global; NavigationPage does the rest.
        public IReadOnlyList<Page> NavigationStack => new List<Page>();

        static Page Innermost(Page page)
        {
            while (page is IPageContainer<Page> container && container.CurrentPage != null)
                page = container.CurrentPage;
            return page;
        }

        public void SetPage(Page page)
        {
            if (page == _root)
                return;
            Page old = Displayed;
            foreach (Page modal in _modals)
                Untrack(modal);
            _modals.Clear();
            if (_root != null)
                Untrack(_root);
            if (_attached)
                old?.SendDisappearing();
            _root = page;
            Application.Current.NavigationProxy.Inner = this;
            Track(page);
            if (_attached)
                Show(page);
        }

        // The activity's window is up: the page on screen appears.
        public void Attach()
        {
            if (_attached)
                return;
            _attached = true;
            if (Displayed != null)
                Show(Displayed);
        }

        void Show(Page page)
        {
            EnablePlatform(page);
            page.SendAppearing();
            _host.OnPageShown(Innermost(page));
        }

        void Track(Page page)
        {
            EnablePlatform(page);
            page.DescendantAdded += OnDescendantAdded;
            if (page is NavigationPage navigationPage)
            {
                navigationPage.Pushed += OnPushed;
                navigationPage.Popped += OnPopped;
                navigationPage.PoppedToRoot += OnPoppedToRoot;
            }
        }

        void Untrack(Page page)
        {
            page.DescendantAdded -= OnDescendantAdded;
            if (page is NavigationPage navigationPage)
            {
                navigationPage.Pushed -= OnPushed;
                navigationPage.Popped -= OnPopped;
                navigationPage.PoppedToRoot -= OnPoppedToRoot;
            }
        }

        static void EnablePlatform(Element element)
        {
            if (element is VisualElement visualElement)
                ((IVisualElementController)visualElement).IsPlatformEnabled = true;
            foreach (Element child in ((IElementController)element).LogicalChildren)
                EnablePlatform(child);
        }

        static void OnDescendantAdded(object sender, ElementEventArgs e) => EnablePlatform(e.Element);

        bool IsOnScreen(NavigationPage navigationPage) => _attached && Displayed == navigationPage;

        // NavigationPage changes its own stack (nobody needs to complete its PushRequested/PopRequested:
        // with no handler it goes on at once); the pages' lifecycle follows here, once the stack has changed.
        void OnPushed(object sender, NavigationEventArgs e)
        {
            var navigationPage = (NavigationPage)sender;
            if (!IsOnScreen(navigationPage))
                return;
            navigationPage.Peek(1)?.SendDisappearing();
            Show(e.Page);
        }

        void OnPopped(object sender, NavigationEventArgs e)
        {
            var navigationPage = (NavigationPage)sender;
            if (!IsOnScreen(navigationPage))
                return;
            e.Page.SendDisappearing();
            Show(navigationPage.CurrentPage);
        }

        void OnPoppedToRoot(object sender, NavigationEventArgs e)
        {
            var navigationPage = (NavigationPage)sender;
            if (!IsOnScreen(navigationPage))
                return;
            foreach (Page page in ((PoppedToRootEventArgs)e).PoppedPages)
                page.SendDisappearing();
            Show(navigationPage.CurrentPage);
        }

        public Task PushModalAsync(Page modal) => PushModalAsync(modal, true);

        public Task PushModalAsync(Page modal, bool animated)
        {
            Page covered = Displayed;
            _modals.Add(modal);
            Track(modal);
            if (_attached)
            {
                covered?.SendDisappearing();
                Show(modal);
            }
            return Task.FromResult(true);
        }

        public Task<Page> PopModalAsync() => PopModalAsync(true);

        public Task<Page> PopModalAsync(bool animated)
        {
            Page modal = _modals[_modals.Count - 1];
            _modals.RemoveAt(_modals.Count - 1);
            Untrack(modal);
            if (_attached)
            {
                modal.SendDisappearing();
                Show(Displayed);
            }
            return Task.FromResult(modal);
        }

        public void InsertPageBefore(Page page, Page before) => throw NotGlobal(nameof(InsertPageBefore));

        public Task<Page> PopAsync() => throw NotGlobal(nameof(PopAsync));

        public Task<Page> PopAsync(bool animated) => throw NotGlobal(nameof(PopAsync));

        public Task PopToRootAsync() => throw NotGlobal(nameof(PopToRootAsync));

        public Task PopToRootAsync(bool animated) => throw NotGlobal(nameof(PopToRootAsync));

        public Task PushAsync(Page page) => throw NotGlobal(nameof(PushAsync));

        public Task PushAsync(Page page, bool animated) => throw NotGlobal(nameof(PushAsync));

        public void RemovePage(Page page) => throw NotGlobal(nameof(RemovePage));

        static Exception NotGlobal(string name)
            => new InvalidOperationException($"{name} is not supported globally on Android, please use a NavigationPage.");

        public void Dispose()
        {
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
            foreach (Page modal in _modals)
                Untrack(modal);
            if (_root != null)
                Untrack(_root);
        }
    }
}
