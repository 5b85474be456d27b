using System;
using System.Collections.Generic;

namespace EldaVo.Objects
{
    /// <summary>
    /// Tests FieldValueType flags; any overlapping bit counts as a match.
    /// </summary>
    public static class FieldValueTypeHelper
    {
        /// <summary>
        /// If the FieldValueType references a basic text character type.
        /// </summary>
        /// <param name="value">The value being checked if it matches a Text type or is not specified.</param>
        /// <returns>True if the value is a text field, otherwise returns False.</returns>
        public static Boolean IsTextType(FieldValueType value)
        {
            // NotSpecified counts as text, so an unset type is handled as plain text.
            return ((value & FieldValueType.Text) != 0) || (value == FieldValueType.NotSpecified);
        }

        /// <summary>
        /// If the FieldValueType references a list of text values.
        /// </summary>
        /// <param name="value">The value being checked if it matches a list of multiple text fields or a single value from a drop-down.</param>
        /// <returns>True if the value contains any list types, otherwise returns False.</returns>
        public static Boolean IsListType(FieldValueType value)
        {
            return ((value & FieldValueType.List) != 0);
        }

        /// <summary>
        /// If the FieldValueType references a player entity.
        /// </summary>
        /// <param name="value">The value being checked if it matches a player.</param>
        /// <returns>True if the value is a player, otherwise returns False.</returns>
        public static Boolean IsPlayerType(FieldValueType value)
        {
            return ((value & FieldValueType.Player) != 0);
        }

        /// <summary>
        /// If the FieldValueType references a player field value.
        /// </summary>
        /// <param name="value">The value being checked if it matches a player reference and data value.</param>
        /// <returns>True if the value is a player field value, otherwise returns False.</returns>
        public static Boolean IsPlayerFieldValueType(FieldValueType value)
        {
            // Matches on any shared bit, unlike the full-mask test in
            // FieldMetabase.GetPlayerFields.
            return ((value & FieldValueType.PlayerFieldValue) != 0);
        }

        /// <summary>
        /// If the FieldValueType references a team entity.
        /// </summary>
        /// <param name="value">The value being checked if it matches a team.</param>
        /// <returns>True if the value is a team, otherwise returns False.</returns>
        public static Boolean IsTeamType(FieldValueType value)
        {
            return ((value & FieldValueType.Team) != 0);
        }
    }
}
