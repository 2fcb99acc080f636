// Stand-in for Android.OS.Bundle of Mono.Android (the Android platform binding): the saved
// instance state handed to Activity.OnCreate. The host starts activities fresh, so it passes null.
namespace Android.OS
{
    public sealed class Bundle
    {
    }
}
