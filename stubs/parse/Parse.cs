// Replacement for the Parse SDK (not served on NuGet): a small client of the Parse REST API; every request fails while the device is offline. Server and application id come from PARSE_SERVER_URL and PARSE_APP_ID (defaults: the local cloud that start.sh runs).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace Parse
{
    static class ParseClient
    {
        static readonly HttpClient http = new HttpClient();
        static string Url { get { return (Environment.GetEnvironmentVariable("PARSE_SERVER_URL") ?? "http://localhost:1337/parse").TrimEnd('/'); } }

        /// <summary>While the device is offline every request fails, as on a device without a network.</summary>
        internal static async Task<JsonElement> Send(HttpMethod method, string path, object body)
        {
            if (UnityEngine.Application.internetReachability == UnityEngine.NetworkReachability.NotReachable) throw new HttpRequestException("No network connection");
            var request = new HttpRequestMessage(method, Url + "/" + path);
            request.Headers.Add("X-Parse-Application-Id", Environment.GetEnvironmentVariable("PARSE_APP_ID") ?? "valdalor");
            if (body != null) request.Content = new StringContent(JsonSerializer.Serialize(body), Encoding.UTF8, "application/json");
            var response = await http.SendAsync(request).ConfigureAwait(false);
            string text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            // A failed status raises HttpRequestException carrying the code and body, where the
            // SDK raises ParseException.
            if (!response.IsSuccessStatusCode) throw new HttpRequestException("Parse " + (int)response.StatusCode + ": " + text);
            return JsonDocument.Parse(text).RootElement.Clone();
        }
    }

    public class ParseGeoPoint
    {
        public double Latitude { get; private set; }
        public double Longitude { get; private set; }
        public ParseGeoPoint(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
    }

    public class ParseObject
    {
        readonly Dictionary<string, object> data = new Dictionary<string, object>();
        public string ClassName { get; private set; }

        public ParseObject(string className) { ClassName = className; }

        internal ParseObject(string className, JsonElement json) : this(className)
        {
            foreach (var p in json.EnumerateObject()) data[p.Name] = p.Value;
        }

        public object this[string key] { get { return data[key]; } set { data[key] = value; } }

        public T Get<T>(string key)
        {
            object v = data[key];
            if (v is JsonElement e) return e.Deserialize<T>();
            return (T)Convert.ChangeType(v, typeof(T));
        }

        /// <summary>
        /// Every call posts a new object and keeps no objectId from the answer, so saving twice
        /// creates two rows. The SDK updates the same object after the first save.
        /// </summary>
        public Task SaveAsync() { return ParseClient.Send(HttpMethod.Post, "classes/" + ClassName, data); }

        public static ParseQuery<ParseObject> GetQuery(string className) { return new ParseQuery<ParseObject>(className); }
    }

    public class ParseQuery<T> where T : ParseObject
    {
        readonly string className;
        readonly Dictionary<string, object> where = new Dictionary<string, object>();
        int? limit;

        public ParseQuery(string className) { this.className = className; }

        ParseQuery<T> With(Action<ParseQuery<T>> change)
        {
            var q = new ParseQuery<T>(className) { limit = limit };
            foreach (var w in where) q.where[w.Key] = w.Value;
            change(q);
            return q;
        }

        public ParseQuery<T> Limit(int count) { return With(q => q.limit = count); }

        public ParseQuery<T> WhereNear(string key, ParseGeoPoint point)
        {
            return With(q => q.where[key] = new Dictionary<string, object>
            {
                { "$nearSphere", new Dictionary<string, object> { { "__type", "GeoPoint" }, { "latitude", point.Latitude }, { "longitude", point.Longitude } } },
            });
        }

        public async Task<IEnumerable<T>> FindAsync()
        {
            string query = "where=" + Uri.EscapeDataString(JsonSerializer.Serialize(where)) + (limit.HasValue ? "&limit=" + limit : "");
            JsonElement json = await ParseClient.Send(HttpMethod.Get, "classes/" + className + "?" + query, null).ConfigureAwait(false);
            return json.GetProperty("results").EnumerateArray().Select(r => (T)new ParseObject(className, r)).ToList();
        }
    }
}
