/*
 * Attachment kinds, coded PlayerHeadShot 1, TeamLogo 51 and Other 500.
 */
namespace EldaVo.Objects
{
    public enum AttachmentType
    {
        PlayerHeadShot = 1,
        TeamLogo = 51,
        Other = 500

    }
}
