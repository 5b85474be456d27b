/*
 * Turns one player-card field into text of the form "label: value", reading the value from a
 * player by reflection. Properties declared on IPlayer or IPlayerReference are read from the
 * player itself. Any other property is read from an accessor for the current sport, which wraps
 * the player. The field key attribute gives both the short label and the full display string
 * returned by ToString.
 */
namespace EldaVo.Objects
{
    using System;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using EldaVo.ObjectModel;
    using System.Reflection;

    internal class PlayerCardProperty : IPlayerCardProperty
    {
        private PropertyInfo propertyInfo;

        private FieldKeyAttribute fieldKeyAttribute;

        public PlayerCardProperty(PropertyInfo propertyInfo, FieldKeyAttribute fieldKeyAttribute)
        {
            this.propertyInfo = propertyInfo;
            this.fieldKeyAttribute = fieldKeyAttribute;
        }

        /// <summary>
        /// Gets the field key attribute used to reference the field in the serialization stream.
        /// </summary>
        public FieldKeyAttribute FieldKeyAttribute
        {
            get
            {
                return this.fieldKeyAttribute;
            }
        }

        #region IPlayerCardProperty methods
        public string GetValue(IPlayer player)
        {
            object data = null;

            // DeclaringType must match exactly, so a property declared on any other type takes the
            // sport branch.
            if (this.propertyInfo.DeclaringType == typeof(IPlayer) ||
                this.propertyInfo.DeclaringType == typeof(IPlayerReference))
            {
                data = this.propertyInfo.GetValue(player, null);
            }
            else
            {
                object sportObject = null;

                switch (SportContextInstance.Sport.SportType)
                {
                    case SportType.Baseball:
                        // The cast throws InvalidCastException when the player is not a
                        // PlayerObject.
                        sportObject = new BaseballPlayerAccessor((PlayerObject)player);
                        break;

                    case SportType.Basketball:
                        sportObject = new BasketballPlayerAccessor((PlayerObject)player);
                        break;
 
                    case SportType.Football:
                        sportObject = new FootballPlayerAccessor((PlayerObject)player);
                        break;

                    case SportType.Hockey:
                        sportObject = new HockeyPlayerAccessor((PlayerObject)player);
                        break;

                    // With no sport, no accessor is built, no value is read and the result is only
                    // the label.
                    case SportType.None:
                        break;

                    default:
                        throw new ArgumentException(String.Format("The sport type '{0}' is unhandled",
                                SportContextInstance.Sport.SportType), 
                                "SportContextInstance.Sport.SportType");
                }

                if (sportObject != null)
                {
                    // PropertyInfo.GetValue throws TargetException when the accessor is not of the
                    // property's declaring type.
                    data = this.propertyInfo.GetValue(sportObject, null);
                }
            }

            // Example: short string "Ht" with data 72 gives "Ht: 72"; null data leaves just "Ht:".
            string value = this.fieldKeyAttribute.ShortDisplayString + ":";

            if (data != null)
            {
                // Dates drop their time and use the current culture's short date format.
                if (data is DateTime)
                {
                    value += " " + ((DateTime)data).ToShortDateString();
                }
                else
                {
                    value += " " + data.ToString();
                }
            }

            return value;
        }
        #endregion IPlayerCardProperty methods


        #region object methods
        public override string ToString()
        {
            return this.fieldKeyAttribute.FullDisplayString;
        }
        #endregion object methods
    }
}
