/*
 * Three horizontal placements: left, center and right.
 */
namespace JalneVia
{
    public enum BravoNor
    {
        Left,
        Center,
        Right
    }
}
