/*
 * Lists sixteen features with implicit values 0 to 15 in declaration order, so inserting a member
 * renumbers every later one.
 */
namespace EldaVo.Objects
{
    public enum Feature
    {
        RollingThunder,
        BackToLive,
        StackedMasters,
        ImportDiagramAsTitle,
        BulkMovePlayers,
        MarkingModeAutoSave,
        ImportHeadShots,
        MotionRadar,
        ExportToPaint,
        CaptureWebService,
        Surge,
        AddViewToEdit,
        CacheMostRecentHeadingsGroup,
        ApplyMarksToMaster,
        ForceWidescreen,
        iBench
    }
}
