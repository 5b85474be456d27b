/*
 * Placement of one field on a data entry screen: its names, caption, width, X and Y position, and
 * two separate tab orders.
 */
namespace EldaVo.Objects
{
    public interface IDataEntryScreenField
    {
        string FieldName { get; set; }
        string FieldDisplayName { get; set; }
        string Caption { get; set; }
        int Width { get; set; }
        int X { get; set; }
        int Y { get; set; }
        int TabOrder { get; set; }
        int CtrlTabOrder { get; set; }
    }
}
