/*
 * Exception for a template that cannot be found. It carries either the Guid Id or the name that
 * was searched for, since each constructor sets one of them and leaves the other at its default.
 */
using System;

namespace Shared.Templates.Exceptions
{
    public class TemplateNotFoundException : Exception
    {
        public TemplateNotFoundException(System.Guid id)
        {
            this.Id = id;
        }

        public TemplateNotFoundException(string templateName)
        {
            this.TemplateName = templateName;
        }

        public System.Guid Id { get; }

        public string TemplateName { get; }
    }
}
