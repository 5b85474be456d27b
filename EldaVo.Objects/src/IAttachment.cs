/*
 * Describes a stored attachment: its size, asset id, kind, the kind and id of its parent object,
 * its format and where it is stored. Each of these is mapped to an Attachment.* field key.
 */
using System;
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    public interface IAttachment : IObjectReference, IObjectSerialization, IMetadataAccessor
    {
        [FieldKey("Attachment.Size")]
        int Size { get; set; }

        [FieldKey("Attachment.AssetId")]
        Guid AttachmentAssetId { get; set; }

        [FieldKey("Attachment.AttachmentType")]
        AttachmentType Type { get; set; }

        [FieldKey("Attachment.AttachmentObjectType")]
        AttachmentObjectType ObjectType { get; set; }

        [FieldKey("Attachment.AttachmentMimeType")]
        AttachmentMimeType MimeType { get; set; }

        [FieldKey("Attachment.StoreLocation")]
        AttachmentStoreLocation StoreLocation { get; set; }

        [FieldKey("Attachment.ParentObjectId")]
        Guid ParentObjectId { get; set; }

        /// <summary>
        /// The raw bytes carry no field key, unlike every other member here, so they stay outside
        /// the field key scheme.
        /// </summary>
        byte[] AttachedObject { get; set; }
    }
}
