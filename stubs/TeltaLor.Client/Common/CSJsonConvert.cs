// Stand-in for the TeltaLor web API client library (TeltaLor.Client): the shared JSON settings of
// every request and answer (camel-case names, NodaTime values in ISO form).
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using NodaTime;
using NodaTime.Serialization.JsonNet;

namespace TeltaLor.Client.Common
{
    public static class CSJsonConvert
    {
        public static JsonSerializerSettings _jss;

        static CSJsonConvert()
        {
            InitializeSettings();
        }

        /// <summary>
        /// Replaces the shared settings with fresh ones, dropping converters added since.
        /// </summary>
        public static void InitializeSettings()
        {
            _jss = new JsonSerializerSettings { ContractResolver = new CamelCasePropertyNamesContractResolver() }
                .ConfigureForNodaTime(DateTimeZoneProviders.Tzdb);
        }

        public static string Serialize(object value) => JsonConvert.SerializeObject(value, _jss);

        public static T Deserialize<T>(string json) => JsonConvert.DeserializeObject<T>(json, _jss);
    }
}
