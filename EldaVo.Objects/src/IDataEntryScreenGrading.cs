/*
 * Grading grid on a data entry screen: the grid's id, name and default width, plus its placed size
 * and position.
 */
using System;

namespace EldaVo.Objects
{
    public interface IDataEntryScreenGrading
    {
        Guid GradingGridID { get; set; }
        string GradingGridName { get; set; }
        int GradingGridDefaultWidth { get; set; }
        int Width { get; set; }
        int Height { get; set; }
        int X { get; set; }
        int Y { get; set; }

    }
}
