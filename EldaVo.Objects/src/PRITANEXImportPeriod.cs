/*
 * Describes a game period by number and playoff flag, and derives its display text, file-name part
 * and video suffix from those two.
 */
namespace EldaVo.Objects
{
   public  class PRITANEXImportPeriod
    {
        public int periodNumber;
        public bool playoffs = false;
        public string periodText = "";

        public PRITANEXImportPeriod()
        { }

        //override ToString to proper text displays
        public override string ToString()
        {
            return periodText;
        }

        public PRITANEXImportPeriod(int number, bool isPlayoffs)
        {
            periodNumber = number;
            playoffs = isPlayoffs;

            // Numbers under 4 are regular periods. Above that, playoffs count overtimes from 4, so
            // 6 gives "Overtime 3". Outside playoffs, 4 is "Overtime" and any other number is
            // "Shootout".
            if (number < 4)
            {
                periodText = "Period " + number;
                return;
            }

            if (playoffs)
            {
                periodText = "Overtime " + (number - 3).ToString();
                return; 
            }
            else
                periodText = (number == 4 ? "Overtime" : "Shootout");
        }

        public string PeriodSuffix
        {
            get
            {
                if (periodNumber<4)
                    return "_" + periodNumber;
                
                if (playoffs)
                    return "_OT_" + (periodNumber - 3).ToString();

                // Outside playoffs, every number above 4 gets "_OT_2". So a regular-season period
                // 5 and a playoff period 5 end up with the same suffix.
                return periodNumber == 4 ? "_OT_1" : "_OT_2";
            }
        }

        public string FilenamePartString
        {
            get
            {
                if (periodNumber < 4)
                    return "Period" + periodNumber;

                if (playoffs)
                    return "Overtime" + (periodNumber - 3).ToString();

                return periodNumber == 4 ? "Overtime" : "Shootout";
            }
        }

        public bool IsShootout
        {
            get
            {
                // True only for non-playoff period 5. A non-playoff period 6 reads "Shootout" in
                // its text but is not counted here.
                return (!playoffs) && (periodNumber == 5);
            }
        }
        public bool IsRegSeasonOT
        {
            get
            {
                return (!playoffs) && (periodNumber == 4);
            }
        }


        
        #region Equality methods

        public override bool Equals(object obj)
        {
            PRITANEXImportPeriod period = obj as PRITANEXImportPeriod;
            // Equality and hash use only periodNumber, so a playoff period and a non-playoff
            // period with the same number compare equal.
            return (period != null) && (period.periodNumber == this.periodNumber);
        }
        public override int GetHashCode()
        {
            return periodNumber.GetHashCode();
        }
        #endregion
    }
}
