/*
 * Codes attachment formats in numbered bands: media from 100, images from 200, documents from 500,
 * and Other at 900.
 */
namespace EldaVo.Objects
{
    public enum AttachmentMimeType
    {
        WMV = 100,
        WMA = 110,
        WAV = 120,
        AVI = 130,
        JPG = 200,
        PNG = 210,
        GIF = 220,
        BMP = 230,
        HTML = 500,
        DOC = 510,
        PPT = 520,
        XLS = 530,
        PDF = 540,
        TXT = 550,
        XML = 560,
        Other = 900,
    }
}
