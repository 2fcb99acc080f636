// Stand-in for Android.Runtime.ResourceIdManager of Mono.Android (the Android platform binding).
// On a device UpdateIdValues renumbers, once, the resource ids of the libraries an app links;
// this host loads no Android resources, so the ids in the app's Resource class stay as generated.
namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        static bool id_initialized;

        public static void UpdateIdValues()
        {
            if (id_initialized)
                return;
            id_initialized = true;
        }
    }
}
