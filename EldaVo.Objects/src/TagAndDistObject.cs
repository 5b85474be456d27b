/*
 * Holds a group name and colour, and displays as its name once one is set.
 */
using System;
using System.Drawing;

namespace EldaVo.Objects
{
    public class TagAndDistObject
    {
        public String GroupName;
        public Color GroupColor;

        public override string ToString()
        {
            // A null or empty name falls back to the default object text, the type name.
            if (GroupName != null && GroupName.Length > 0)
                return GroupName;
            else
                return base.ToString();
        }
    }
}
