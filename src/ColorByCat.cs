/// <summary>
/// Declared in lists only; no member is used.
/// </summary>
public class ColorByCat
{
}
