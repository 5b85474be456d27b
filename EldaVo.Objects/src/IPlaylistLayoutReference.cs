using EldaVo.ObjectModel;

namespace EldaVo.Objects {
    /// <summary>
    /// The Interface for the playlist layout reference class.  This wraps
    /// an object so that we can get playlist layout from the object
    /// model so that it will load and save correctly as a playlist layout
    /// as the specific object type holding the info might need to 
    /// change in the future.
    /// </summary>
    public interface IPlaylistLayoutReference : IObjectReference {
        /// <summary>
        /// Getter for the specifc playlist layout info held within
        /// the playlist layout.
        /// </summary>
        object PlaylistLayoutInfo { get; }
    }
}
