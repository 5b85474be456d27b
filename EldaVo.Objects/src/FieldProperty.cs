/*
 * Names ten field properties, including AddAttribute and RemoveAttribute, valued 0 to 9 in order.
 */
namespace EldaVo.Objects
{
    public enum FieldProperty
    {
        DisplayName,
        Description,
        Category,
        DefaultFormat,
        RegularExpression,
        Length,
        Abbreviation,
        AddAttribute,
        RemoveAttribute,
        FieldName
    }
}
