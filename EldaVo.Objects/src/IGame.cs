/*
 * Extends a game reference with read-only descriptive details, scores and numbering, each tagged
 * with a metadata field key; only the date sequence can be set.
 */
using System.Xml.Serialization;

using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    public interface IGame : IGameReference,
                                IObjectSerialization,
                                IMetadataAccessor
    {
        [FieldKey("Game.Description")]
        string Description { get; }

        [FieldKey("Game.Title")]
        string Title { get; }

        [FieldKey("Game.Location")]
        string Location { get; }

        /// <summary>
        /// Scores are plain ints here, while FinalScore below is a separate string value, so this
        /// interface does not say how the two relate.
        /// </summary>
        [FieldKey("Game.HomeScore")]
        int HomeScore { get; }

        [FieldKey("Game.AwayScore")]
        int AwayScore { get; }

        [FieldKey("Game.FinalScore")]
        string FinalScore { get; }

        [FieldKey("Game.HomeCoaches")]
        string HomeCoaches { get; }

        [FieldKey("Game.AwayCoaches")]
        string AwayCoaches { get; }

        [FieldKey("Game.Number")]
        int GameNumber { get; }

        [FieldKey("Game.SeriesNumber")]
        int GameSeriesNumber { get; }

        /// <summary>
        /// Used to keep the game order the same from the cloud
        /// </summary>
        /// <value>The game date sequence.</value>
        [FieldKey("Game.GameDateSequence")]
        int GameDateSequence { get; set; }
    }
}
