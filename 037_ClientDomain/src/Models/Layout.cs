/*
 * Holds a saved layout's ids, name and grid template. A layout counts as local exactly when it has
 * a local file, which the ILayout interface does not expose.
 */
using System;
using SystemInterface.IO;

namespace Client.Domain.Models
{
    public class Layout : ILayout
    {
        public Guid LayoutId { get; set; }

        public Guid ClientWallInstanceId { get; set; }

        public bool IsLocalLayout => LocalLayoutFile != null;

        public IFileInfo LocalLayoutFile { get; set; }

        public string Name { get; set; }

        public LayoutTemplate LayoutTemplate { get; set; }
    }
}
