namespace Client.WallManagement
{
    /// <summary>
    /// Null checks written as calls on the object checked.
    /// </summary>
    public static class ObjectExtensions
    {
        public static bool IsNull(this object value) => value == null;

        public static bool IsNotNull(this object value) => value != null;
    }
}
