/*
 * Reads contact JSON into concrete contact types. Each object's categoryId is parsed as a GUID and
 * compared with three category ids given to the constructor. The first match picks
 * PersonalContact, CompanyContact or CareProviderContact. Writing is not supported.
 */
using System;
using TeltaLor.Contacts.Models.ViewModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TeltaLor.Contacts.JsonConverters
{
    public class PatientContactConverter : JsonConverter
    {
        /// <summary>
        /// Category ids set once in the constructor and compared by value in ReadJson to choose the
        /// target type.
        /// </summary>
        private Guid _personalCategoryId;
        private Guid _companyCategoryId;
        private Guid _careProviderCategoryId;

        public PatientContactConverter(Guid personalCategoryId, Guid companyCategoryId, Guid careProviderCategoryId)
        {
            _personalCategoryId = personalCategoryId;
            _companyCategoryId = companyCategoryId;
            _careProviderCategoryId = careProviderCategoryId;
        }
        public override bool CanConvert(Type objectType)
        {
            // Accepts BaseContact itself and any subclass of it, such as PersonalContact.
            return typeof(BaseContact).IsAssignableFrom(objectType);
        }

        /// <summary>
        /// Only an object token is inspected; any other token, or an object whose category matches
        /// none of the three ids, yields null.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            switch (reader.TokenType)
            {
                case JsonToken.StartObject:
                    var jObj = JObject.Load(reader);
                    var catIdStr = jObj["categoryId"].Value<string>();
                    // A null or non-GUID categoryId makes Guid.Parse throw instead of returning
                    // null.
                    var catId = Guid.Parse(catIdStr);

                    if (catId == _personalCategoryId)
                    {
                        // ToObject without arguments uses the default serializer settings, not the
                        // serializer passed to ReadJson.
                        return jObj.ToObject<PersonalContact>();
                    }
                    else if (catId == _companyCategoryId)
                    {
                        return jObj.ToObject<CompanyContact>();
                    }
                    else if (catId == _careProviderCategoryId)
                    {
                        return jObj.ToObject<CareProviderContact>();
                    }

                    break;
            }

            return null;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // A serializer that uses this converter for output gets NotSupportedException.
            throw new NotSupportedException();
        }
    }
}
