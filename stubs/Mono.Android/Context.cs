// Stand-in for Android.Content.Context of Mono.Android (the Android platform binding):
// the base that Forms.Init(Context, Bundle) takes; an activity is a context.
namespace Android.Content
{
    public abstract class Context
    {
    }
}
