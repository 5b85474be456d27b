/*
 * Declares the read-only first, last and display names of a person, each tagged with a metadata
 * field key.
 */
using System.Xml.Serialization;

using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    public interface IPerson : IMetadataAccessor
    {        
        [FieldKey("Person.FirstName")]
        string FirstName { get; }

        [FieldKey("Person.LastName")]
        string LastName { get; }

        [FieldKey("Person.DisplayName")]
        string DisplayName { get; }
    }
}
