/*
 * A named reference to a log template that adds nothing to ObjectReference but argument null
 * checks and a ToString that shows the name. XML reading and writing pass straight through to the
 * base.
 */
using System;
using EldaVo.Objects;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using EldaVo.ObjectModel;

namespace EldaVo.Logging
{
  public class LogTemplateReference : ObjectReference
  {
    protected LogTemplateReference() { }

    public LogTemplateReference(Guid key, string name) : base(key, name) { }

    /// <summary>
    /// new Guid throws when the key string is not in a valid GUID format.
    /// </summary>
    public LogTemplateReference(string key, string name) : base(new Guid(key), name) { }

    /// <summary>
    /// The base constructor receives other before this null check runs.
    /// </summary>
    public LogTemplateReference(ObjectReference other) : base(other)
    {
      if (other == null)
      {
        throw new ArgumentNullException("other");
      }
    }

    public override string ToString()
    {
      return Name;
    }

    #region IXmlSerializable Members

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
