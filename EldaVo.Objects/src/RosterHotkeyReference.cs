/*
 * An ObjectReference subclass marked serializable, whose constructors and XML members add only
 * null checks and otherwise defer to the base class.
 */
using System;
using EldaVo.ObjectModel;
using EldaVo.Objects;
using EldaVo.Utils.Properties;
using System.Xml;
using System.Xml.Schema;

namespace EldaVo.Objects
{
  [Serializable]
  public class RosterHotkeyReference : EldaVo.ObjectModel.ObjectReference
  {
    protected RosterHotkeyReference() { }

    public RosterHotkeyReference(Guid key, string name) : base(key, name) { }

    /// <summary>
    /// The string key must parse as a GUID, or the Guid constructor throws.
    /// </summary>
    public RosterHotkeyReference(string key, string name) : base(new Guid(key), name) { }

    /// <summary>
    /// The base constructor runs with other before this null check.
    /// </summary>
    public RosterHotkeyReference(ObjectReference other) : base(other) 
    {
      if (other == null)
      {
        throw new ArgumentNullException("other");
      }
    }

    #region IXmlSerializable Members

    /// <summary>
    /// Returns no schema, as IXmlSerializable implementations are expected to do.
    /// </summary>
    public override XmlSchema GetSchema()
    {
      return null;
    }

    public override void ReadXml(XmlReader reader)
    {
      if (reader == null)
      {
        throw new ArgumentNullException("reader");
      }

      base.ReadXml(reader);
    }

    public override void WriteXml(XmlWriter writer)
    {
      if (writer == null)
      {
        throw new ArgumentNullException("writer");
      }

      base.WriteXml(writer);
    }

    #endregion
  }
}
