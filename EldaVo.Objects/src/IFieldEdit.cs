namespace EldaVo.Objects
{
    /// <summary>
    /// Players support getting and setting of their field values, so they must implement IFieldEdit
    /// </summary>
    public interface IFieldEdit
    {
        /// <summary>
        /// Values are looked up by the field key string, the same key used by FieldKey attributes.
        /// </summary>
        void SetValue(string fieldKey, object value);
        object GetValue(string fieldKey);
    }
}
