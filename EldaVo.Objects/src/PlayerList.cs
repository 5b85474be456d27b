using System;
using System.Collections.Generic;

namespace EldaVo.Objects
{
    /// <summary>
    /// The players of the data store, in the order they were added or loaded.
    /// </summary>
    [Serializable]
    public class PlayerList : List<PlayerObject>
    {
    }
}
