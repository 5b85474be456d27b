/*
 * Three heading item properties, DisplayWidth, DisplayFormat and FormatterKey, valued 0 to 2.
 */
namespace EldaVo.Objects
{
    public enum HeadingItemProperty
    {
        DisplayWidth,
        DisplayFormat,
        FormatterKey

    }
}
