/*
 * Event data naming a changed capture property, its boxed new value and the SourceHandle of the
 * capture.
 */
using System;

using NativeAPIs.RGBEasy.Enums;

namespace NativeAPIs.RGBEasy
{
    public class RgbPropertyChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Unboxes PropertyValue, so it throws if the value is null or not a boxed int.
        /// </summary>
        public int PropertyValueInt => (int)this.PropertyValue;
        public RgbPropertyType RgbPropertyType { get; set; }
        public object PropertyValue { get; set; }
        public string SourceHandle { get; set; }
    }
}
