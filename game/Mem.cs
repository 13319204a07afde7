public enum Mem
{
/// <summary>
/// None is 0, so a default Mem value is None.
/// </summary>
None = 0,
LazerRed = 1,
LazerGreen = 2,
Spot = 3,
}
