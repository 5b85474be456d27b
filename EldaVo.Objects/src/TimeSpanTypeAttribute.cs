/*
 * An attribute that tags a member with a TimeSpanType. The constructor always replaces the
 * Undefined default, and the value cannot be changed afterward.
 */
using System;

using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    public class TimeSpanTypeAttribute : Attribute 
    {
        private TimeSpanType type = TimeSpanType.Undefined;

        public TimeSpanTypeAttribute(TimeSpanType type)
        {
            this.type = type;
        }

        public TimeSpanType Type { get { return type; } }
    }
}
