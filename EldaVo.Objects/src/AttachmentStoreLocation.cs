/*
 * Where an attachment is kept: Database (0) or AssetManagementSystem (1).
 */
namespace EldaVo.Objects
{
    public enum AttachmentStoreLocation
    {
        Database = 0,
        AssetManagementSystem = 1
    }
}
