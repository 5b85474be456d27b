namespace EldaVo.Objects
{
    /// <summary>
    /// Holds the one field metabase shared by the whole process. It starts empty and is filled
    /// through its Add and Update methods; lookups of keys not yet added give null.
    /// </summary>
    public static class StandardFieldMetabase
    {
        #region Private Fields

        private static readonly FieldMetabase fieldMetabase = new FieldMetabase();

        #endregion

        #region Properties

        public static FieldMetabase FieldMetabase
        {
            get { return fieldMetabase; }
        }

        #endregion
    }
}
