/*
 * Validation attribute that rejects a property value whose string form contains any character the
 * system disallows in file names.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.IO;
using Core.Language.Interface.Language;

namespace Client.WallManagement
{
    [AttributeUsage(AttributeTargets.Property)]
    public class ValidFilenameAttribute : ValidationAttribute
    {
        public ValidFilenameAttribute()
        {
            LanguageExtension Language = new LanguageExtension();
            // The localized message is looked up once, when the attribute is constructed.
            ErrorMessage = Language.Text(LanguageType.OSL, "0065", "WallManagement", "Wall name contains invalid characters");
        }
        public override bool IsValid(object value)
        {
            // A null value passes, so emptiness has to be checked by another rule.
            if(value != null && value.ToString().IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                return false;
            }
            return true;
        }
    }
}
