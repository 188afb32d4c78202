/*
 * Open layout state. LocallyOwned is not recalculated on its own: it holds whether
 * ClientWallInstanceId matched the wall id at the last SetLocallyOwned call, so set the id first.
 */
using System;

namespace Client.Domain.Models
{
    public class OpenLayoutInfo
    {
        public OpenLayoutInfo()
        {
            LayoutName = string.Empty;
            ClientWallInstanceId = Guid.Empty;
        }

        public string LayoutName { get; set; }

        public bool IsDirty { get; set; }

        public bool IsLocalLayout { get; set; }

        public Guid ClientWallInstanceId { get; set; }

        public bool LocallyOwned { get; private set; }

        public void SetLocallyOwned(Guid wallId)
        {
            LocallyOwned = ClientWallInstanceId == wallId;
        }
    }
}
