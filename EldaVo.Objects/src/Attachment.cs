/*
 * Describes a file attached to another object. Its size, ids and type details live in the
 * inherited property set under "Attachment." keys, while the raw bytes sit in a separate field.
 * The constructor fills the three type keys so their getters can cast without first checking the
 * key. The size, asset and parent getters check for their key and fall back to a default.
 */
using System;

namespace EldaVo.Objects
{
    [Serializable]
    public class Attachment : BaseReference, IAttachment
    {
        private byte[] attachedObject = null;

        /// <summary>
        /// The base constructor trims the name, so a null name throws there; the id is wrapped in
        /// an ItemKey.
        /// </summary>
        public Attachment(Guid attachmentId, string attachmentName, AttachmentType type, AttachmentMimeType mimeType, AttachmentObjectType attachmentObjectType)
            : base(new EldaVo.ObjectModel.ItemKey(attachmentId), attachmentName)
        {
            this.Type = type;
            this.MimeType = mimeType;
            this.ObjectType = attachmentObjectType;
        }
  

        #region IAttachment Members

        public byte[] AttachedObject { get { return attachedObject; } set { attachedObject = value; } }

        public int Size
        {
            get
            {
                // A stored size wins over the byte array. With Size set to 10 and a 20-byte array,
                // the getter returns 10; with neither, it returns 0.
                if (Properties.ContainsKey("Attachment.Size")) return (int)Properties["Attachment.Size"];
              
                if (attachedObject != null) return attachedObject.Length;
                return 0;
            }
            set { Properties["Attachment.Size"] = value; }
        }

        public Guid AttachmentAssetId
        {
            get
            {
                if (Properties.ContainsKey("Attachment.AssetId")) return (Guid)Properties["Attachment.AssetId"];
                return Guid.Empty;
            }
            set
            {
                Properties["Attachment.AssetId"] = value;
            }
        }

        public AttachmentType Type
        {
            // This getter and the two below read keys the constructor has already set, so the
            // casts find a value on any instance built through it.
            get { return (AttachmentType)Properties["Attachment.AttachmentType"]; }
            set { Properties["Attachment.AttachmentType"] = value; }
        }

        public AttachmentObjectType ObjectType
        {
            get { return (AttachmentObjectType)Properties["Attachment.AttachmentObjectType"]; }
            set { Properties["Attachment.AttachmentObjectType"] = value; }
        }

        public AttachmentMimeType MimeType
        {
            get{ return (AttachmentMimeType)Properties["Attachment.AttachmentMimeType"];}
            set{Properties["Attachment.AttachmentMimeType"] = value;}
        }

        public AttachmentStoreLocation StoreLocation
        {
            get{return (AttachmentStoreLocation)Properties["Attachment.StoreLocation"];}
            set{Properties["Attachment.StoreLocation"] = value;}
        }

        public Guid ParentObjectId {
            get { 
                
                // An unset parent reads as Guid.Empty, as does an unset asset id.
                if (Properties.ContainsKey("Attachment.ParentObjectId"))
                    return (Guid)Properties["Attachment.ParentObjectId"];
                return Guid.Empty;
            } 
            set { 
                Properties["Attachment.ParentObjectId"]= value;
            }
        }
        #endregion

        #region ISerializable Members

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
