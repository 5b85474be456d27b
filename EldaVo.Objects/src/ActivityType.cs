/*
 * Lists activity kinds. Each member carries a fixed DefaultGuid attribute next to its number.
 */
namespace EldaVo.Objects
{
    public enum ActivityType
    {
        [DefaultGuid("F0EFED32-7FC1-4c47-A0B9-A9FC217FEF1C")]
        Unknown = 0,

        [DefaultGuid("8F42152D-40C4-46c8-9263-18E401C253E9")]
        Game = 1,

        [DefaultGuid("0DA8C64D-4344-40c1-8B21-D015290AF3C4")]
        Practice = 2,

        /// <summary>
        /// Game, Practice, Scouting and Other use distinct powers of two.
        /// </summary>
        [DefaultGuid("A8AD5AA4-4E0D-4940-A1BC-093C0F279768")]
        Scouting = 4,

        [DefaultGuid("56526448-58C6-447f-8327-55B14CD561FA")]
        Other = 8,
    }
}
