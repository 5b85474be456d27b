namespace EldaVo.Objects
{
    /// <summary>
    /// The field keys of one sport, handed out by ISportContext.SportFieldKeys. The keys
    /// themselves are the static strings of FieldMetaKeys; nothing reads a key through this
    /// object yet, so it carries no members of its own.
    /// </summary>
    public class SportFieldKeys
    {
    }
}
