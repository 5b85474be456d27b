    /*
     * Kinds of calendar event. Practice is 0 and so is the default; Other is 1.
     */
    namespace EldaVo.Objects
{
        public enum CalendarEventType
        {
            Practice = 0,
            Other = 1
        }
    }
