namespace NativeAPIs.Shared.Sqx
{
    public class SqxPropertiesMetaData
    {
        public PropertyMetaDataInt Jitter { get; set; }
        public PropertyMetaDataInt Cache { get; set; }
    }
}
