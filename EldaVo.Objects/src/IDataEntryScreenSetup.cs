/*
 * One saved data entry screen layout: its id, name, default and show-video flags, and the fields,
 * headings and grading grid placed on it.
 */
using System;
using System.Collections.Generic;

namespace EldaVo.Objects
{
    public interface IDataEntryScreenSetup
    {
        Guid DataEntryScreenSetupID { get; set; }
        string SetupName { get; set; }
        bool IsDefault { get; set; }
        bool ShowVideo { get; set; }

        IList<IDataEntryScreenField> ScreenFields { get; set; }
        IList<IDataEntryScreenHeading> ScreenHeadings { get; set; }
        IDataEntryScreenGrading ScreenGradingGrid { get; set; }

    }
}
