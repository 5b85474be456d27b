/*
 * Declares read-only hockey player values, each tagged with a field key, short code and label,
 * alongside generic field editing and metadata access.
 */
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    public interface IHockeyPlayerAccessor : ISportSpecificPlayerAccessor, IFieldEdit, IMetadataEditor, IMetadataAccessor
    {
        [FieldKey("SportSpecific.Player.Hockey.Shoots", "SHT", "Shoots")]
        string Shoots { get; }

        [FieldKey("SportSpecific.Player.Hockey.ContractStatus", "CST", "Contract Status")]
        string ContractStatus { get; }

        [FieldKey("SportSpecific.Player.Hockey.Salary", "SAL", "Salary")]
        string Salary { get; }

        /// <summary>
        /// Birthplace reuses the short code and label of IPlayer.Birthplace but has its own
        /// sport-specific key.
        /// </summary>
        [FieldKey("SportSpecific.Player.Hockey.Birthplace", "BP", "Birthplace")]
        string Birthplace { get; }        
    }
}
