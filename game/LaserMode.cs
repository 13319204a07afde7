public enum LaserMode
{
/// <summary>
/// None is 0, so a default LaserMode value is None.
/// </summary>
None = 0,
LazerRed = 1,
LazerGreen = 2,
Spot = 3,
}
