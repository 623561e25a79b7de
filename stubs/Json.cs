// Stand-in for LotusAPI.Json, the JSON value of the LotusAPI library, which no registry serves.
// Written from its callers in LanveVan: the value is a Newtonsoft.Json token; files are read and written
// as JSON text (Newtonsoft.Json), CBOR (PeterO.Cbor) or MessagePack (MessagePack), by their extension.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MessagePack;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PeterO.Cbor;

namespace LotusAPI
{
    public class Json
    {
        JToken _token;

        public Json() : this(JValue.CreateNull()) { }

        Json(JToken token)
        {
            _token = token;
        }

        public static Json Null()
        {
            return new Json();
        }

        public bool IsNull => _token.Type == JTokenType.Null;
        public bool IsBool => _token.Type == JTokenType.Boolean;
        public bool IsInt => _token.Type == JTokenType.Integer;
        public bool IsFloat => _token.Type == JTokenType.Float;
        public bool IsString => _token.Type == JTokenType.String;
        public bool IsArray => _token.Type == JTokenType.Array;
        public bool IsObject => _token.Type == JTokenType.Object;

        public int Count => (_token as JContainer)?.Count ?? 0;

        public Json this[int index]
        {
            get { return new Json(_token[index]); }
            set
            {
                if (!IsArray)
                    _token = new JArray();
                var array = (JArray)_token;
                while (array.Count <= index)
                    array.Add(JValue.CreateNull());
                array[index] = value._token;
            }
        }

        public Json this[string key]
        {
            get { return new Json(_token[key]); }
            set
            {
                if (!IsObject)
                    _token = new JObject();
                _token[key] = value._token;
            }
        }

        public List<string> GetKeys()
        {
            return ((JObject)_token).Properties().Select(p => p.Name).ToList();
        }

        public static explicit operator bool(Json json) => (bool)json._token;
        public static explicit operator long(Json json) => (long)json._token;
        public static explicit operator double(Json json) => (double)json._token;
        public static explicit operator string(Json json) => (string)json._token;

        public static implicit operator Json(bool value) => new Json(new JValue(value));
        public static implicit operator Json(long value) => new Json(new JValue(value));
        public static implicit operator Json(double value) => new Json(new JValue(value));
        public static implicit operator Json(string value) => new Json(new JValue(value));

        public void Save(string path)
        {
            switch (Path.GetExtension(path).ToLowerInvariant())
            {
                case ".cbor":
                    File.WriteAllBytes(path, ToCbor(_token).EncodeToBytes());
                    break;
                case ".msgpack":
                    File.WriteAllBytes(path, MessagePackSerializer.Serialize(ToPlain(_token)));
                    break;
                default:
                    File.WriteAllText(path, _token.ToString(Formatting.Indented));
                    break;
            }
        }

        public static Json ReadFromFile(string path)
        {
            switch (Path.GetExtension(path).ToLowerInvariant())
            {
                case ".cbor":
                    return new Json(FromCbor(CBORObject.DecodeFromBytes(File.ReadAllBytes(path), new CBOREncodeOptions("keepkeyorder=true"))));
                case ".msgpack":
                    return new Json(JToken.FromObject(MessagePackSerializer.Deserialize<object>(File.ReadAllBytes(path))));
                default:
                    // One whole JSON value and nothing after it, as JToken.Parse reads; date-like strings stay strings.
                    using (var reader = new JsonTextReader(File.OpenText(path)) { DateParseHandling = DateParseHandling.None })
                    {
                        var token = JToken.ReadFrom(reader);
                        while (reader.Read()) { }
                        return new Json(token);
                    }
            }
        }

        static object ToPlain(JToken token)
        {
            if (token is JObject obj)
                return obj.Properties().ToDictionary(p => p.Name, p => ToPlain(p.Value));
            if (token is JArray array)
                return array.Select(ToPlain).ToArray();
            return ((JValue)token).Value;
        }

        static CBORObject ToCbor(JToken token)
        {
            if (token is JObject obj)
            {
                var map = CBORObject.NewOrderedMap();
                foreach (var p in obj.Properties())
                    map.Add(p.Name, ToCbor(p.Value));
                return map;
            }
            if (token is JArray array)
            {
                var list = CBORObject.NewArray();
                foreach (var item in array)
                    list.Add(ToCbor(item));
                return list;
            }
            return CBORObject.FromObject(((JValue)token).Value);
        }

        static JToken FromCbor(CBORObject cbor)
        {
            switch (cbor.Type)
            {
                case CBORType.Boolean:
                    return new JValue(cbor.AsBoolean());
                case CBORType.Integer:
                    return new JValue(cbor.AsInt64Value());
                case CBORType.FloatingPoint:
                    return new JValue(cbor.AsDoubleValue());
                case CBORType.TextString:
                    return new JValue(cbor.AsString());
                case CBORType.Array:
                    return new JArray(cbor.Values.Select(FromCbor));
                case CBORType.Map:
                    return new JObject(cbor.Keys.Select(k => new JProperty(k.AsString(), FromCbor(cbor[k]))));
                default:
                    return JValue.CreateNull();
            }
        }
    }
}
