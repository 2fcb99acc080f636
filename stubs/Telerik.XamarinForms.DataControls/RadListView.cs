// Stand-in for Telerik UI for Xamarin: Telerik.XamarinForms.DataControls.RadListView, a list of
// items drawn from ItemTemplate. It hands its BindingContext to its Commands, and a tap or a swipe
// on an item runs the user command with the matching Id. Off-device no finger touches it: a host or
// a test calls TapItem or SwipeItem to do what a finger does.
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Telerik.XamarinForms.DataControls.ListView;
using Telerik.XamarinForms.DataControls.ListView.Commands;
using Xamarin.Forms;

namespace Telerik.XamarinForms.DataControls
{
    public class RadListView : View
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(RadListView), null);

        public RadListView()
        {
            Commands.CollectionChanged += OnCommandsChanged;
        }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public DataTemplate ItemTemplate { get; set; }

        public DataTemplate ItemSwipeContentTemplate { get; set; }

        public ListViewItemStyle ItemStyle { get; set; }

        public ObservableCollection<ListViewUserCommand> Commands { get; } = new ObservableCollection<ListViewUserCommand>();

        public ItemSelectionMode SelectionMode { get; set; }

        public SelectionGesture SelectionGesture { get; set; }

        public bool IsItemSwipeEnabled { get; set; }

        public double SwipeThreshold { get; set; }

        public Thickness SwipeOffset { get; set; }

        public bool IsPullToRefreshActive { get; set; }

        /// <summary>Brings an item on screen; off-device there is no viewport to scroll.</summary>
        public void ScrollItemIntoView(object item)
        {
        }

        /// <summary>Moves a swiped item back; off-device a swipe leaves no item moved aside.</summary>
        public void EndItemSwipe(bool isAnimated)
        {
        }

        /// <summary>A finger taps the item: runs the ItemTap user command.</summary>
        public void TapItem(object item)
        {
            RunUserCommand(CommandId.ItemTap, new ItemTapCommandContext(item));
        }

        /// <summary>
        /// A finger swipes the item sideways and lets go at offset (positive to the right, negative
        /// to the left): runs the ItemSwipeCompleted user command, if item swipe is enabled.
        /// </summary>
        public void SwipeItem(object item, double offset)
        {
            if (IsItemSwipeEnabled)
                RunUserCommand(CommandId.ItemSwipeCompleted, new ItemSwipeCompletedCommandContext(item, offset));
        }

        void RunUserCommand(CommandId id, object context)
        {
            foreach (var userCommand in Commands)
            {
                if (userCommand.Id == id && userCommand.Command != null && userCommand.Command.CanExecute(context))
                    userCommand.Command.Execute(context);
            }
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            foreach (var userCommand in Commands)
                SetInheritedBindingContext(userCommand, BindingContext);
        }

        void OnCommandsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
                foreach (ListViewUserCommand userCommand in e.NewItems)
                    SetInheritedBindingContext(userCommand, BindingContext);
        }
    }
}
