using System;

namespace EldaVo.Objects {
    /// <summary>
    /// Used to determine what type of field is selected for a search
    /// </summary>
    [Serializable]
    public enum PersonnelSearchType {
        /// <summary>
        /// Numeric is the default value; the search type determines how the field is compared.
        /// </summary>
        Numeric,
        String,
        Date
    }
}
