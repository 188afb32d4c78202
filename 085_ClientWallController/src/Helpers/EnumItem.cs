namespace Client.WallController.Helpers
{
    /// <summary>
    /// Helper class for providing lists for combox views
    /// </summary>
    public class EnumItem<T>
    {
        public EnumItem(T key, string value)
        {
            this.Key = key;
            this.Value = value;
        }

        public T Key { get; set; }
        public string Value { get; set; }
    }
}
