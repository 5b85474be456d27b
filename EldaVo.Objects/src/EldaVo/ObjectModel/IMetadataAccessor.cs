using System;

namespace EldaVo.ObjectModel
{
    /// <summary>
    /// Read access to an object's values by field key.
    /// </summary>
    public interface IMetadataAccessor
    {
        object GetFieldValue(string metadataKey);

        object GetFieldValue(string metadataKey, object defaultValue);

        Type GetFieldType(string metadataKey);
    }
}
