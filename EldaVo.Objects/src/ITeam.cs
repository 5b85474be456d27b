using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using EldaVo.ObjectModel;

namespace EldaVo.Objects {
    /// <summary>
    /// The Type of team enumeration - different kinda
    /// of teams can be this type.
    /// </summary>
    public enum TeamType {
        /// <summary>
        /// None is the default value for a team whose level is unknown. Each AllStar member mirrors
        /// a base level, so keep the two groups in step when adding a level.
        /// </summary>
        None,
        HighSchool,
        JRCollege,
        College,
        MinorLeague,
        Semipro,
        Pro,
        HighSchoolAllStar,
        JRCollegeAllStar,
        CollegeAllStar,
        MinorLeagueAllStar,
        SemiproAllStar,
        ProAllStar
    }

    /// <summary>
    /// The full team adds division, address and contacts to the lighter team reference, which is
    /// enough for lists and sorting; these members are read-only here.
    /// </summary>
    public interface ITeam : ITeamReference {

        /// <summary>
        /// The division that the team is in - sports specific
        /// terms like big east is a division.
        /// </summary>
        [FieldKey("Team.Division")]
        string Division { get; }

        /// <summary>
        /// The teams adress - based on a address info
        /// interface
        /// </summary>
        [FieldKey("Team.Address")]
        IAddressInfo Address { get; }

        /// <summary>
        /// The Teams primary contact information - based on a contact
        /// interface.
        /// </summary>
        [FieldKey("Team.Contact")]
        IContact PrimaryContact { get; }

        /// <summary>
        /// The teams headcoach contact information - based on a contact
        /// interface.
        /// </summary>
        [FieldKey("Team.HeadCoach")]
        IContact HeadCoach { get; }
    }

    /// <summary>
    /// The team reference is used to reference a team.  
    /// It relies on the league interface and the full
    /// team interface.
    /// </summary>
    public interface ITeamReference: IObjectReference, IMetadataAccessor {

        /// <summary>
        /// The Organization that the team is associated with
        /// for principal reasons this is used to sort teams.
        /// </summary>
        [FieldKey("Team.Organization")]
        string Organization { get; set; }

        /// <summary>
        /// The teams Name - this should be the handle that
        /// is used to reference a team.
        /// </summary>
        [FieldKey("Team.Name")]
        string Name { get; }

        /// <summary>
        /// The teams display name, what is used to displa
        /// the team name.
        /// </summary>
        [FieldKey("Team.DisplayName")]
        string DisplayName { get; }

        /// <summary>
        /// The teams abbreviation - this is a short name
        /// for the team that will show up in scoreboards
        /// and other places.
        /// </summary>
        [FieldKey("Team.Abbreviation")]
        string Abbreviation { get; }

        /// <summary>
        /// The home code - this is the code - alias - associated
        /// with this team for the purposes of importing
        /// home teams from imported games.
        /// </summary>
        [FieldKey("Team.HomeCode")]
        string HomeCode { get; }

        /// <summary>
        /// The away code - this is the code - alias - associated
        /// with this team for the purposes of importing
        /// away teams from the imported games.
        /// </summary>
        [FieldKey("Team.AwayCode")]
        string AwayCode { get; }

        /// <summary>
        /// The teamkey - this is a gathering of the 
        /// organization + name
        /// </summary>
        [FieldKey("Team.TeamKey")]
        string TeamKey { get; }

        /// <summary>
        /// The type of team that this is
        /// </summary>
        [FieldKey("Team.TeamType")]
        TeamType TeamType { get; }

        /// <summary>
        /// The teams conference
        /// </summary>
        [FieldKey("Team.Conference")]
        string Conference { get; }

        /// <summary>
        /// The league that this team is a member of.
        /// </summary>
        [FieldKey("Team.League")]
        ILeague League { get; set; }

        /// <summary>
        /// The teams state information
        /// </summary>
        [FieldKey("Team.State")]
        string State { get; }

        /// <summary>
        /// The External key 1 
        /// </summary>
        [FieldKey("Team.ExternalKey1")]
        string ExternalKey1 { get; set; }

        /// <summary>
        /// The External Key 2
        /// </summary>
        [FieldKey("Team.ExternalKey2")]
        string ExternalKey2 { get; set; }

        /// <summary>
        /// The Team URL - this is the URL associated with this team
        /// for automated importing.
        /// </summary>
        [FieldKey("Team.TeamUrl")]
        string TeamUrl { get; set; }

        /// <summary>
        /// This is the team's venue name.
        /// </summary>
        [FieldKey("Team.Venue")]
        string Venue { get; set; }

        /// <summary>
        /// The GSIS Club ID
        /// </summary>
        [FieldKey("Team.GSIS_Club_ID")]
        string GSIS_Club_ID { get; set; }

        /// <summary>
        /// A list of team codes that are used to ID team in stats
        /// systems/games data. 
        /// </summary>
        List<string> AssociatedTeamCodes { get; set; }
    }
}
