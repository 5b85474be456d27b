/*
 * Adds writing to metadata access by listing the available keys and setting a value by metadata
 * key.
 */
using System.Collections.Generic;
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    public interface IMetadataEditor : IMetadataAccessor
    {
        IEnumerable<string> Keys { get; }

        void SetFieldValue(string metadataKey, object value);
    }
}
