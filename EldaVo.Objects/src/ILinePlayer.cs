/*
 * Declares one entry of a line, wrapping the player it refers to.
 */
namespace EldaVo.Objects
{
    public interface ILinePlayer
    {
        IPlayer Player { get; set; }
    }
}
