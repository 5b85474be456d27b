using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    /// <summary>
    /// This interface makes groups genericized. That is, it enables an interface into a Group object.
    /// It's being used in place of the Group class which has some dependency issues.
    /// </summary>
    public interface IGroupReference : IObjectReference, 
                                        IObjectSerialization,
                                        IEquatable<IGroupReference>
    {
        /// <summary>
        /// Id and GroupId identify the same group in two forms: ItemKey and Guid.
        /// </summary>
        ItemKey Id { get; }
        Guid GroupId { get; }
        string GroupName { get; }
    }
}
