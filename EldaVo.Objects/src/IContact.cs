/*
 * A contact: a person reference plus contact info, with free-text comments.
 */
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    public interface IContact : 
        IContactReference, 
        IContactInfo
    {
        [FieldKey("Contact.Comments")]
        string Comments { get; }
    }
}
