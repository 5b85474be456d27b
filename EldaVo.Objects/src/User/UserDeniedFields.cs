/*
 * Holds a set of field meta keys and reads or writes them as repeated DeniedFieldMetaKey elements.
 * WriteXml writes only the child elements and leaves the enclosing element to the caller. ReadXml
 * expects an enclosing element named after the class and consumes it.
 */
namespace EldaVo.Objects.src.User
{
  using System;
  using System.Collections.Generic;
  using System.Xml;
  using System.Xml.Serialization;
  using System.Xml.Schema;

  [Serializable]
  public class UserDeniedFields : IXmlSerializable
  {
    readonly string DeniedFieldMetaKeyXmlName = "DeniedFieldMetaKey";

    public HashSet<string> FieldMetaKeys
    {
      get { return this.fieldMetaKeys; }
      set { this.fieldMetaKeys = value; }
    }

    HashSet<string> fieldMetaKeys= new HashSet<string>();

    public UserDeniedFields()
    {
    }

    public UserDeniedFields(HashSet<string> deniedFields)
    {
      // Stores the caller's set itself, not a copy.
      this.FieldMetaKeys = deniedFields;
    }

    public override bool Equals(object obj)
    {
      // Compares contents with SetEquals, so element order doesn't matter.
      return obj != null && obj is UserDeniedFields && this.FieldMetaKeys.SetEquals((obj as UserDeniedFields).FieldMetaKeys);
    }

    public void WriteXml(XmlWriter writer)
    {
      foreach (var fieldMetaKey in this.FieldMetaKeys)
      {
        writer.WriteElementString(this.DeniedFieldMetaKeyXmlName, fieldMetaKey);
      }
    }

    public void ReadXml(XmlReader reader)
    {
      // If the reader isn't on this class's start element, nothing is consumed.
      if (reader.IsStartElement(this.GetType().Name))
      {
        reader.Read();

        // Collect the custom string fields
        while (reader.LocalName == this.DeniedFieldMetaKeyXmlName)
        {
          // Keys are added to the existing set without clearing it first. ReadElementString moves
          // past each element so the loop advances.
          this.FieldMetaKeys.Add(reader.ReadElementString(this.DeniedFieldMetaKeyXmlName));
        }

        // Read the terminating end element
        if (reader.LocalName == this.GetType().Name && reader.NodeType == XmlNodeType.EndElement)
        {
          reader.ReadEndElement();
        }
      }
    }

    public XmlSchema GetSchema()
    {
      return null;
    }
  }
}
