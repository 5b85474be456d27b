using EldaVo.ObjectModel;

namespace EldaVo.Objects {

    /// <summary>
    /// Sport specific player accessor interface.
    /// </summary>
    public interface ISportSpecificPlayerAccessor 
            : IFieldEdit, IMetadataEditor, IMetadataAccessor {

        /// <summary>
        /// Shared value for the player object of a specific sport.
        /// </summary>
        PlayerObject Player { get; }

    }
}
