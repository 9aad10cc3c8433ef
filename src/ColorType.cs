/// <summary>
/// One row of the local ColorType table.
/// </summary>
public class ColorType
{
    public int TypeID { get; set; }
    public string TypeName { get; set; }
}
