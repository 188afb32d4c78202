/*
 * Declares layout authorisation. It covers filtering layouts for a user principal, checks before
 * adding, deleting, opening or updating a layout by name, and creating a security entity for a
 * layout.
 */
using Server.Domain.Models.Layouts;
using System.Collections.Generic;

namespace Server.WebAPI.Interface.Authorisation
{
    public interface ILayoutAuthorisationService
    {
        IEnumerable<Layout> ApplyLayoutsSecurityFilter(string userPrincipalName, IEnumerable<Layout> layouts);

        void AuthoriseAddLayout();

        void AuthoriseDeleteLayout(string layoutName);

        void AuthoriseOpenLayout(string layoutName);

        void AuthoriseUpdateLayout(string layoutName);

        void CreateSecurityEntityForLayout(Layout layout);
    }
}
