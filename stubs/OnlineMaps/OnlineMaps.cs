// Stand-in for the Online Maps plug-in (a map renderer and a geocoding web service): markers, position and map type are kept and printed; places are looked up in places.txt beside this file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public class OnlineMapsMarkerBase
{
    public Vector2 position;
    public string label;
    public event Action<OnlineMapsMarkerBase> OnClick;
    /// <summary>The person taps this marker.</summary>
    public void Tap() { OnClick?.Invoke(this); }
}

public class OnlineMapsMarker : OnlineMapsMarkerBase
{
    public Texture2D texture;
}

public class OnlineMaps : MonoBehaviour
{
    public static OnlineMaps instance;
    Vector2 _position;
    int _type;
    public OnlineMapsMarker[] markers = new OnlineMapsMarker[0];

    public Vector2 position
    {
        get { return _position; }
        set { _position = value; Engine.Print(string.Format(CultureInfo.InvariantCulture, "Map moved to {0},{1}", value.y, value.x)); }
    }

    public int type
    {
        get { return _type; }
        set { _type = value; Engine.Print("Map type: " + value); }
    }

    void Awake() { instance = this; }

    public OnlineMapsMarker AddMarker(Vector2 markerPosition, Texture2D markerTexture, string markerLabel, string text)
    {
        var m = new OnlineMapsMarker { position = markerPosition, texture = markerTexture, label = markerLabel };
        markers = markers.Concat(new[] { m }).ToArray();
        Engine.Print(string.Format(CultureInfo.InvariantCulture, "Marker {0}: {1} at {2},{3}", markers.Length - 1, markerLabel, markerPosition.y, markerPosition.x));
        return m;
    }
}

public class OnlineMapsFindLocation
{
    public event Action<string> OnComplete;

    /// <summary>Looks the place up; the answer comes on the next frame, as a web service's would.</summary>
    public static OnlineMapsFindLocation Find(string query, string lang)
    {
        var request = new OnlineMapsFindLocation();
        string file = Path.Combine(AppContext.BaseDirectory, "places.txt");
        string result = File.ReadAllLines(file).FirstOrDefault(l => l.Split(';')[0].Equals(query?.Trim(), StringComparison.OrdinalIgnoreCase)) ?? string.Empty;
        Engine.Print("Place search: " + query);
        Engine.Later(() => request.OnComplete?.Invoke(result));
        return request;
    }

    /// <summary>(longitude, latitude) of a result; zero when nothing was found.</summary>
    public static Vector2 GetCoordinatesFromResult(string result)
    {
        string[] parts = result.Split(';');
        if (parts.Length < 3) return Vector2.zero;
        return new Vector2(float.Parse(parts[2], CultureInfo.InvariantCulture), float.Parse(parts[1], CultureInfo.InvariantCulture));
    }
}
