/*
 * A field attribute that names which kind of editor a field uses, drawn from the EditorType
 * enumeration. Storage as XML, as a string and in binary form is inherited from the base class,
 * with the member name as the text form.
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
    public sealed class EditorTypeFieldAttribute : BaseFieldAttribute<EditorTypeFieldAttribute.EditorType>
    {
        public enum EditorType
        { 
            /// <summary>
            /// The members after None count up from 0, so Default is 0 and MultiValueList is 14.
            /// These numbers matter because Enum.Parse in the base class also accepts them as text.
            /// </summary>
            None = -1,
            Default,
            SimpleText,
            AutoCompleteText,
            MultilineText,
            NumericUpDown,
            DropDownList,
            ComboBoxCellEditor,
            CheckBox,
            Calendar,
            TimeOfDay,
            Duration,
            Custom,
            PlayerParticipation,
            PlayerFieldValue,
            MultiValueList
        }
        
        /// <summary>
        /// Value starts as default(EditorType), which is 0, so it is Default rather than None.
        /// </summary>
        private EditorTypeFieldAttribute() : base()
        {
        }

        public EditorTypeFieldAttribute(EditorType editorType) : base(editorType)
        {
        }

        private EditorTypeFieldAttribute(SerializationInfo info,
                StreamingContext context)
            : base(info, context)
        {
        }
    }
}
