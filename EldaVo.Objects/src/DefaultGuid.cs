/*
 * Attribute that holds a Guid parsed from its string argument; a malformed string throws at
 * construction.
 */
using System;

namespace EldaVo.Objects
{
    public class DefaultGuid : Attribute
    {
        private Guid id;

        public DefaultGuid(string idString)
        {
            id = new Guid(idString);
        }

        public Guid Id
        {
            get { return id; }
        }
    }
}
