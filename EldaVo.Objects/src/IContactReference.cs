/*
 * A person from IPerson, with a title under the key Contact.Title.
 */
using System;
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    public interface IContactReference :
        IPerson
    {
        [FieldKey("Contact.Title")]
        String Title { get; }
    }
}
