// Stand-in for the Application.Properties store that Xamarin.Forms' Android platform registers in
// DependencyService (IDeserializer): the dictionary kept with DataContractSerializer in one file,
// AndroidHost.PropertiesPath.
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Threading.Tasks;

namespace Xamarin.Forms.Platform.Android
{
    internal sealed class Deserializer : Xamarin.Forms.Internals.IDeserializer
    {
        public Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            string path = AndroidHost.PropertiesPath;
            if (!File.Exists(path))
                return Task.FromResult<IDictionary<string, object>>(null);
            using (FileStream stream = File.OpenRead(path))
            {
                var serializer = new DataContractSerializer(typeof(Dictionary<string, object>));
                return Task.FromResult<IDictionary<string, object>>((Dictionary<string, object>)serializer.ReadObject(stream));
            }
        }

        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            var serializer = new DataContractSerializer(typeof(Dictionary<string, object>));
            using (FileStream stream = File.Create(AndroidHost.PropertiesPath))
                serializer.WriteObject(stream, new Dictionary<string, object>(properties));
            return Task.FromResult(true);
        }
    }
}
