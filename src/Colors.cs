/// <summary>
/// One row of the local Colors table; r, g and b are 0-255 as text.
/// </summary>
public class Colors
{
    public string ColorName { get; set; }
    public string ColorCode { get; set; }
    public string ColorType { get; set; }
    public string ColorCat { get; set; }
    public string r { get; set; }
    public string g { get; set; }
    public string b { get; set; }
}
