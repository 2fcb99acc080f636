// Stand-in for Telerik UI for Xamarin: Telerik.XamarinForms.DataControls.ListView.Commands:
// ListViewUserCommand (a command that RadListView runs for the gesture named by Id, bound against
// the list's BindingContext) and the contexts it hands to that command.
using System.Windows.Input;
using Xamarin.Forms;

namespace Telerik.XamarinForms.DataControls.ListView.Commands
{
    public enum CommandId
    {
        ItemTap,
        ItemSwipeCompleted
    }

    public class ListViewUserCommand : BindableObject
    {
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(ListViewUserCommand), null);

        public CommandId Id { get; set; }

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }
    }

    public class ItemTapCommandContext
    {
        public ItemTapCommandContext(object item)
        {
            Item = item;
        }

        public object Item { get; }
    }

    public class ItemSwipeCompletedCommandContext
    {
        public ItemSwipeCompletedCommandContext(object item, double offset)
        {
            Item = item;
            Offset = offset;
        }

        public object Item { get; }

        public double Offset { get; }
    }
}
