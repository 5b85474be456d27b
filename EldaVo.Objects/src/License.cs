/*
 * Serializable, read-only record of a license id, an integer type and a string blob. The
 * parameterless constructor gives Guid.Empty, 0 and null.
 */
using System;

namespace EldaVo.Objects
{
    [System.Serializable]
    public class License : ILicense
    {
        Guid Id;
        Int32 Type;
        string Blob;

        public Guid id
        {
            get { return this.Id; }
        }
        public Int32 type 
        {
            get { return this.Type; }
        }
        public string blob
        {
            get { return this.Blob; }
        }

        public License()
            : this(Guid.Empty, 0, null)
        {

        }
        public License(Guid iid, Int32 itype, string iblob)
        {
            Id = iid;
            Type = itype;
            Blob = iblob;
        }
    }
}
