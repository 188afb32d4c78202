/*
 * Exception for a template name that is already taken; both throw sites here use the parameterless
 * constructor, so TemplateId stays at its default.
 */
using System;

namespace Shared.Templates.Exceptions
{
    public class TemplateAlreadyExistsException : Exception
    {
        public TemplateAlreadyExistsException()
        { }

        public TemplateAlreadyExistsException(System.Guid templateId)
        {
            this.TemplateId = templateId;
        }

        public System.Guid TemplateId { get; }
    }
}
