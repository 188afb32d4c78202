namespace NativeAPIs.Shared
{
    public class PropertyMetaDataInt
    {
        public int Default { get; set; }
        public int Maximum { get; set; }
        public int Minimum { get; set; }
    }
}
