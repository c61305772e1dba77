/*
 * Eight compass directions, numbered 0 to 7 clockwise from North.
 */
namespace SELBERO.PF.UCF77.General
{
    /// <summary>
    /// Compass directions
    /// </summary>
    public enum enumSizeDirection
    {
        North,
        NorthEast,
        East,
        SouthEast,
        South,
        SouthWest,
        West,
        NorthWest,
        /// <summary>
        /// Alias of NorthWest's value 7, not a ninth direction.
        /// </summary>
        Max = NorthWest
    }
}
