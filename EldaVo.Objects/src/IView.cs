using EldaVo.ObjectModel;

namespace EldaVo.Objects {
    /// <summary>
    /// This is an interface for the view object used in view sequencign 
    /// </summary>
    public interface IView {
        /// <summary>
        /// Id, IsSystem and ViewType identify the view and how it is classed; Sequence orders it
        /// within a view sequence, and Inactive excludes it without deleting it.
        /// </summary>
        ItemKey Id { get; }

        /// <summary>
        /// Text shown to users for the view.
        /// </summary>
        string ViewDescription { get; }

        /// <summary>
        /// IsSystem marks views that ship with the application as opposed to user-created ones.
        /// </summary>
        bool IsSystem { get; }

        /// <summary>
        /// The view type uses the short codes of ViewTypeEnum.
        /// </summary>
        ViewTypeEnum ViewType { get; }

        /// <summary>
        /// Sequence gives this view's position when a sequence steps through its views.
        /// </summary>
        int Sequence { get; }

        /// <summary>
        /// An inactive view is kept but flagged so a sequence can skip it.
        /// </summary>
        bool Inactive { get; }
    }
}
