using System;

namespace EldaVo.Objects {
    /// <summary>
    /// Denotes selection of a certain PlayerCard Field in any set thereof
    /// </summary>
    [Serializable]
    public enum PlayerCardFieldIndexType {
        /// <summary>
        /// A PlayerCard Field that can only contain a 16x16 png image
        /// </summary>
        MainDisplay1,
        /// <summary>
        /// A PlayerCard Field that can only contain a 16x16 png image
        /// </summary>
        MainDisplay2,
        /// <summary>
        /// A PlayerCard Field that can only contain a 16x16 png image
        /// </summary>
        MainDisplay3,
        /// <summary>
        /// A PlayerCard Field that can only contain a 16x16 png image
        /// </summary>
        MainDisplay4,
        /// <summary>
        /// A PlayerCard Field that can only contain a 16x16 png image
        /// </summary>
        MainDisplay5,
        /// <summary>
        /// A PlayerCard Field that can only contain a 16x16 png image
        /// </summary>
        MainDisplay6,
        /// <summary>
        /// A PlayerCard Field that can only contain a 16x16 png image
        /// </summary>
        MainDisplay7,
        /// <summary>
        /// A PlayerCard Field that can only contain a 16x16 png image
        /// </summary>
        MainDisplay8
    }
}
