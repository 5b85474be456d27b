/*
 * A read-only postal address: three lines plus city, state, country and zip, each a string tagged
 * with an Address.* field key. It is serializable, exposes metadata, and IContactInfo builds on
 * it.
 */
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    public interface IAddressInfo : 
        IObjectSerialization,
        IMetadataAccessor
    {
        [FieldKey("Address.Line1")]
        string AddressLine1 { get; }

        [FieldKey("Address.Line2")]
        string AddressLine2 { get; }

        [FieldKey("Address.Line3")]
        string AddressLine3 { get; }

        [FieldKey("Address.City")]
        string City { get; }

        [FieldKey("Address.State")]
        string State { get; }

        [FieldKey("Address.Country")]
        string Country { get; }

        [FieldKey("Address.Zip")]
        string Zip { get; }
    }
}
