using EldaVo.Utils;
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    /// <summary>
    /// Represents a single card property - which is a label/field value pair.
    /// </summary>
    public interface IPlayerCardProperty
    {
        /// <summary>
        /// The field key attribute gives the label and key for this card entry.
        /// </summary>
        FieldKeyAttribute FieldKeyAttribute { get; }

        /// <summary>
        /// Gets the value of the field for this player
        /// </summary>
        /// <param name="player">The player.</param>
        /// <returns></returns>
        string GetValue(IPlayer player);

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        string ToString();
    }
}
