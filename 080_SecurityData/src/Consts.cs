namespace Security.Data
{
    /// <summary>
    /// Constants of the security data layer.
    /// </summary>
    public static class Consts
    {
        /// <summary>
        /// Constants of the security database.
        /// </summary>
        public static class SecurityDatabase
        {
            /// <summary>
            /// The maximum low value of the HiLo identifier generator of the security tables.
            /// </summary>
            public const string HighLowMaxValue = "65535";
        }
    }
}
