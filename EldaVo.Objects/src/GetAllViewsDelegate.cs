/*
 * Callback that supplies every view; ViewCollection fills its dictionary from it.
 */
using System.Collections.Generic;

namespace EldaVo.Objects
{
    public delegate IList<IView> GetAllViewsDelegate();
}
