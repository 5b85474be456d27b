/*
 * Kinds of object an attachment belongs to, coded 0, 50, 100 and 200.
 */
namespace EldaVo.Objects
{
    public enum AttachmentObjectType
    {
        Player = 0,
        Team = 50,
        League = 100,
        Other = 200
    }
}
