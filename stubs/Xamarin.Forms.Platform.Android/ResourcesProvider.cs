// Stand-in for the system resources that Xamarin.Forms' Android platform registers in
// DependencyService (ISystemResourcesProvider): the Device.Styles text styles, with the sizes of
// the platform's named text appearances.
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    internal sealed class ResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            var resources = new ResourceDictionary();
            resources[Device.Styles.TitleStyleKey] = TextStyle(NamedSize.Title);
            resources[Device.Styles.SubtitleStyleKey] = TextStyle(NamedSize.Subtitle);
            resources[Device.Styles.BodyStyleKey] = TextStyle(NamedSize.Body);
            resources[Device.Styles.CaptionStyleKey] = TextStyle(NamedSize.Caption);
            resources[Device.Styles.ListItemTextStyleKey] = TextStyle(NamedSize.Medium);
            resources[Device.Styles.ListItemDetailTextStyleKey] = TextStyle(NamedSize.Small);
            return resources;
        }

        static Style TextStyle(NamedSize size)
        {
            var style = new Style(typeof(Label));
            style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(size, typeof(Label)) });
            return style;
        }
    }
}
