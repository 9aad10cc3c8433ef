/// <summary>
/// One row of the local ColorsCategories table; CatType "1" is interior and "2" exterior.
/// </summary>
public class ColorsCategories
{
    public int CatID { get; set; }
    public string CatName { get; set; }
    public string CatType { get; set; }
    public int CatOrder { get; set; }
}
