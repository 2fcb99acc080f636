// Stand-in for Android.Content.PM.ConfigChanges and ScreenOrientation of Mono.Android (the Android
// platform binding): the values an ActivityAttribute names (android:configChanges, android:screenOrientation).
using System;

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Keyboard = 16,
        KeyboardHidden = 32,
        Orientation = 128,
        ScreenLayout = 256,
        UiMode = 512,
        ScreenSize = 1024,
        SmallestScreenSize = 2048
    }

    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1
    }
}
