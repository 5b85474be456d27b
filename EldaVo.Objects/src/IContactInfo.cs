/*
 * Adds cell, home and other phone numbers and an email address to IAddressInfo. Each is read-only
 * and mapped to a Contact.* field key.
 */
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    public interface IContactInfo : IAddressInfo
    {
        #region Properties

        [FieldKey("Contact.CellPhone")]
        string CellPhone { get; }

        [FieldKey("Contact.HomePhone")]
        string HomePhone { get; }

        [FieldKey("Contact.OtherPhone")]
        string OtherPhone { get; }

        [FieldKey("Contact.Email")]
        string Email { get; }

        #endregion
    }
}
