/*
 * Decides for each feature whether it is switched on, mostly from the sport type of the current
 * SportContextInstance, which is read again on each call. One feature comes from the app config
 * instead, one is on for every sport, and any feature without a case falls through to false.
 */
using System;
using System.Configuration;
using System.Windows.Forms;


namespace EldaVo.Objects
{
    public class FeatureEnabled
    {
        /// <summary>
        /// Return true if a feature is enabled for the current sport context
        /// </summary>
        /// <param name="feature"></param>
        /// <returns></returns>
        public static bool IsFeatureEnabled(Feature feature)
        {
            switch (feature) 
            {
                case Feature.RollingThunder:                    
                    // Each case lists the sports that get the feature. For example, RollingThunder
                    // with the sport set to Baseball matches neither comparison, so it returns
                    // false.
                    return SportContextInstance.Sport.SportType==SportType.Hockey ||
                        SportContextInstance.Sport.SportType== SportType.Basketball;                    
                case Feature.BackToLive:
                    return SportContextInstance.Sport.SportType == SportType.Hockey ||
                        SportContextInstance.Sport.SportType == SportType.Basketball ||
                        SportContextInstance.Sport.SportType == SportType.Baseball;
                case Feature.StackedMasters:
                    return SportContextInstance.Sport.SportType == SportType.Hockey ||
                        SportContextInstance.Sport.SportType == SportType.Baseball;
                case Feature.ImportDiagramAsTitle:
                    // A missing ImportDiagramAsTitle setting counts as "false". A present value
                    // goes through Convert.ToBoolean, which accepts "true" or "false" in any case
                    // and throws FormatException for any other text.
                    return Convert.ToBoolean(ConfigurationManager.AppSettings["ImportDiagramAsTitle"] ?? "false");
                case Feature.BulkMovePlayers:
                    // This feature is on for every sport, and the sport context is not read.
                    return true;
                case Feature.MarkingModeAutoSave:
                    return SportContextInstance.Sport.SportType == SportType.Hockey||
                        SportContextInstance.Sport.SportType ==SportType.Baseball;
                case Feature.ImportHeadShots:
                    return SportContextInstance.Sport.SportType == SportType.Basketball ||
                        SportContextInstance.Sport.SportType == SportType.Baseball;
                case Feature.CaptureWebService :
                    return SportContextInstance.Sport.SportType == SportType.Baseball;
                case Feature.ExportToPaint :
                    return SportContextInstance.Sport.SportType==SportType.Football ||
                        SportContextInstance.Sport.SportType==SportType.Hockey||
                        SportContextInstance.Sport.SportType == SportType.Basketball;
                case Feature.Surge:
                    // This is the only case written as an exclusion: every sport type except
                    // Baseball gets Surge, including sports that no other case names.
                    return SportContextInstance.Sport.SportType != SportType.Baseball;
                case Feature.AddViewToEdit:
                    return SportContextInstance.Sport.SportType == SportType.Football;
                case Feature.CacheMostRecentHeadingsGroup:
                    return SportContextInstance.Sport.SportType == SportType.Football;
                case Feature.ApplyMarksToMaster:
                    return SportContextInstance.Sport.SportType == SportType.Football;
                case Feature.ForceWidescreen:
                    return SportContextInstance.Sport.SportType == SportType.Hockey;
                case Feature.iBench:
                    return SportContextInstance.Sport.SportType == SportType.Hockey ||
                        SportContextInstance.Sport.SportType == SportType.Basketball;
            }
            // Features with no case here, including any Feature value added later, are reported as
            // disabled.
            return false;
        }
    }
}
