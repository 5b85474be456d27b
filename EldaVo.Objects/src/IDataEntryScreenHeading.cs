/*
 * A caption placed on a data entry screen, with a width and a position.
 */
namespace EldaVo.Objects
{
    public interface IDataEntryScreenHeading
    {
        string Caption { get; set; }
        int Width { get; set; }
        int X { get; set; }
        int Y { get; set; }
    }
}
