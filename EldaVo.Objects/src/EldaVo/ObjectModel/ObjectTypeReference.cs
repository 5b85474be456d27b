namespace EldaVo.ObjectModel
{
    /// <summary>
    /// The kinds of object that carry object metadata.
    /// </summary>
    public enum ObjectTypeReference
    {
        FieldType,
        FilterType,
        GamePlanType,
        GameSegmentType,
        GameType,
        HeadingGroupType
    }
}
