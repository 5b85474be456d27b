/*
 * A field attribute that holds one EditScenario choice. Its XML and string forms come from the
 * base class, which writes the member name and parses it back with Enum.Parse.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    [Serializable]
    public sealed class EditScenarioFieldAttribute : BaseFieldAttribute<EditScenarioFieldAttribute.EditScenario>
    {
        public enum EditScenario
        { 
            None = -1,
            Standard,
            Advanced
        }
        
        /// <summary>
        /// Leaves Value at default(EditScenario), which is 0 and so Standard, not None (-1).
        /// </summary>
        private EditScenarioFieldAttribute() : base()
        {
        }

        public EditScenarioFieldAttribute(EditScenario editScenario) : base(editScenario)
        {
        }

        private EditScenarioFieldAttribute(SerializationInfo info,
                StreamingContext context):
                base(info, context)
        {
        }
    }
}
