/// <summary>
/// One row of the local StoreLocator table; coordinates are kept as text.
/// </summary>
public class StoreLocator
{
    public string StoreName { get; set; }
    public string Phone { get; set; }
    public string Latitude { get; set; }
    public string Longitude { get; set; }
    public string country { get; set; }
    public string StoreAddress { get; set; }
}
