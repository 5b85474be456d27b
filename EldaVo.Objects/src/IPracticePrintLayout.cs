using System;
using System.Collections.Generic;

using EldaVo.ObjectModel;

namespace EldaVo.Objects {
    /// <summary>
    /// The Print layout type - what kind of output to you 
    /// want to use
    /// </summary>
    public enum PrintLayoutType {
        /// <summary>
        /// Values are stored and compared by ordinal position, so new layout types should be
        /// appended after PracticePlayCards rather than inserted.
        /// </summary>
        PracticeGrid,
        PracticeScripts,
        PracticePlayCards
    }

    /// <summary>
    /// The Layout Break Option -  this speicifies what kind of
    /// break there will be at the end of each time a table
    /// gets printed - None, just a line break, page break
    /// </summary>
    public enum LayoutBreakOption {
        /// <summary>
        /// None is the first member and so the default value of a fresh layout; a layout that never
        /// sets LayoutBreak prints tables with no separation between them.
        /// </summary>
        None,
        /// <summary>
        /// LineBreak sits between None and PageBreak in increasing amount of whitespace; keep that
        /// order if code compares the members by value.
        /// </summary>
        LineBreak,
        /// <summary>
        /// PageBreak starts each printed table on a new page, which is the largest separation
        /// offered.
        /// </summary>
        PageBreak
    }

    /// <summary>
    /// The Practice print layout model object which holds the settings
    /// for the print options for a practice.
    /// </summary>
    public interface IPracticePrintLayout {
        #region PracticePrintLayout

        /// <summary>
        /// Getter/Setter for the practice print layout roleID
        /// for the print options to that users roleID.
        /// </summary>
        [FieldKey("PracticePrintLayout.RoleID")]
        System.Guid RoleID { get; set; }

        /// <summary>
        /// Gets/Sets the print title.
        /// </summary>
        [FieldKey("PracticePrintLayout.Title")]
        string Title { get; set; }    

        /// <summary>
        /// Gets/Sets the print layout type
        /// </summary>
        [FieldKey("PracticePrintLayout.LayoutType")]
        PrintLayoutType LayoutType { get; set; }

        /// <summary>
        /// Gets/Sets the layout break option - 
        /// how much whitespae seperates the printing.
        /// </summary>
        [FieldKey("PracticePrintLayout.LayoutBreak")]
        LayoutBreakOption LayoutBreak { get; set; }

        /// <summary>
        /// Gets/Sets the HeaderFormatID
        /// </summary>
        [FieldKey("PracticePrintLayout.HeaderFormatID")]
        Guid HeaderFormatID { get; set; }

        /// <summary>
        /// Gets/Sets the Position Groups to display
        /// </summary>
        [FieldKey("PracticePrintLayout.PositionGroupIDs")]
        IList<Guid> PositionGroupIDs { get; set; }

        /// <summary>
        /// Gets/Sets whether or not to include the notes
        /// </summary>
        [FieldKey("PracticePrintLayout.IncludeNotes")]
        bool IncludeNotes { get; set; }

        /// <summary>
        /// Gets/Sets whether or not to print the scripts
        /// </summary>
        [FieldKey("PracticePrintLayout.PrintScripts")]
        bool PrintScripts { get; set; }
        #endregion

        #region PracticePlaylistPrintLayout Data
        /// <summary>
        /// Gets/Sets the header format for the play list play card
        /// </summary>
        [FieldKey("PracticePrintLayout.PlaylistHeaderFormatID")]
        Guid PlaylistHeaderFormatID { get; set; }

        /// <summary>
        /// Gets/Sets the report object (layout) used for the play list play card
        /// </summary>
        [FieldKey("PracticePrintLayout.PlaylistObjectID")]
        Guid PlaylistObjectID { get; set; }

        /// <summary>
        /// Gets/Sets the number of columns per page
        /// </summary>
        [FieldKey("PracticePrintLayout.ColumnsPerPage")]
        int ColumnsPerPage { get; set; }

        /// <summary>
        /// Gets/Sets the number of rows per page
        /// </summary>
        [FieldKey("PracticePrintLayout.RowsPerPage")]
        int RowsPerPage { get; set; }

        /// <summary>
        /// Gets/Sets the DiagramFormatID
        /// </summary>
        [FieldKey("PracticePrintLayout.DiagramFormatID")]
        Guid DiagramFormatID { get; set; }

        /// <summary>
        /// Gets/Sets Diagram options for playlist
        /// </summary>
        [FieldKey("PracticePrintLayout.DiagramDisplayOpts")]
        string DiagramDisplayOpts { get; set; }

        /// <summary>
        /// Gets/Sets Diagram Alignment options for playlist
        /// </summary>
        [FieldKey("PracticePrintLayout.DiagramFitOpts")]
        string DiagramFitOpts { get; set; }
        #endregion PracticePlaylistPrintLayout Data
    }
}
