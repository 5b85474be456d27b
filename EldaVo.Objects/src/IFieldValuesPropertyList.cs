/*
 * Declares a field's value list that also keeps parent values for each value and team-specific
 * values through IFieldTeamInfo, and that reads and writes itself as XML through IXmlSerializable.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace EldaVo.Objects
{
    public interface IFieldValuesPropertyList : IFieldTeamInfo, IXmlSerializable
    {
        void AddFieldValue(string fieldValue);
        void AddParentValue(string parentValue, string fieldValue);
        IList<string> GetParentsForValue(string fieldValue);
        void RemoveParentValue(string parentValue, string fieldValue);
        void UpdateParentValue(string oldParentValue, string newParentValue, string fieldValue);
        void SetValueList(ICollection<string> newValueList);
        void SetParentValues(string fieldValue, IList<string> parentValueList);
        bool HasAssignedParentValues { get; }
    }
}
