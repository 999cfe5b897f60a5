/// <summary>
/// A gem shop row, the same as a coin shop row.
/// </summary>
public class BuyGemsWindowLine : BuyWindowLine
{
}
