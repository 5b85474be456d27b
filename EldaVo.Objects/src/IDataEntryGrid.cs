/*
 * A data entry grid identified by a Guid and given a title.
 */
using System;

namespace EldaVo.Objects
{
    public interface IDataEntryGrid
    {
        Guid DataEntryGridID { get; set; }
        string DataEntryGridTitle { get; set; }
    }

}
