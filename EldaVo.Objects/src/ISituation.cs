using System;

namespace EldaVo.Objects {

    /// <summary>
    /// The Situation interface, which spcifies a particular situation
    /// the Situation is a collection of contexts, it is the particular game situation.
    /// </summary>
    public interface ISituation {
        /// <summary>
        /// The Situation reference will have the situationID
        /// so that it will be able to map to the associated situation.
        /// </summary>
        Guid SituationID { get; set; }

        /// <summary>
        /// Gets / Sets the Situation name
        /// </summary>
        string SituationName { get; set; }

        /// <summary>
        /// Gets / Sets the situation criteria (deprecated)
        /// </summary>
        string SituationCriteria { get; set; }

        /// <summary>
        /// Gets/Sets the Query string for the situation
        /// </summary>
        string SituationQueryString { get; set; }
    }
    
}
