/*
 * Wraps one strength enum value and turns it into a short display label for event lists.
 */
namespace EldaVo.Objects
{
    public class PRITANEXEventStrength
    {

        /// <summary>
        /// The field is public and writable, so the label from ToString follows any later change to
        /// it.
        /// </summary>
        public PRITANEXEventStrengthEnum Strength;

        public PRITANEXEventStrength(PRITANEXEventStrengthEnum strength)
        {
            Strength = strength;
        }

        public override string ToString()
        {
            // Each listed value maps to a fixed label. EV reads "Even", and the rest read as two
            // counts joined by " v ", so PP gives "5 v 4" and its mirror SH gives "4 v 5".
            switch (Strength)
            {
                case PRITANEXEventStrengthEnum.EV:
                    return "Even";
                case PRITANEXEventStrengthEnum.SixOnSix:
                    return "6 v 6";
                case PRITANEXEventStrengthEnum.SixOnFive:
                    return "6 v 5";
                case PRITANEXEventStrengthEnum.FiveOnSix:
                    return "5 v 6";
                case PRITANEXEventStrengthEnum.SixOnFour:
                    return "6 v 4";
                case PRITANEXEventStrengthEnum.FourOnSix:
                    return "4 v 6";
                case PRITANEXEventStrengthEnum.SixOnThree:
                    return "6 v 3";
                case PRITANEXEventStrengthEnum.ThreeOnSix:
                    return "3 v 6";
                case PRITANEXEventStrengthEnum.PP:
                    return "5 v 4";
                case PRITANEXEventStrengthEnum.SH:
                    return "4 v 5";
                case PRITANEXEventStrengthEnum.PP2:
                    return "5 v 3";
                case PRITANEXEventStrengthEnum.SH2:
                    return "3 v 5";
                case PRITANEXEventStrengthEnum.FourOnFour:
                    return "4 v 4";
                case PRITANEXEventStrengthEnum.FourOnThree:
                    return "4 v 3";
                case PRITANEXEventStrengthEnum.ThreeOnFour:
                    return "3 v 4";
                case PRITANEXEventStrengthEnum.ThreeOnThree:
                    return "3 v 3";
            }
            // Values without a case, including Undefined itself, fall through to the enum name of
            // Undefined rather than to their own name.
            return PRITANEXEventStrengthEnum.Undefined.ToString();
        }


    }
}
