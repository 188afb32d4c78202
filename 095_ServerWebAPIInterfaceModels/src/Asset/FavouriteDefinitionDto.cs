/*
 * Names a favourite definition and carries its identifying Guid.
 */
using System;

namespace Server.WebAPI.Interface.Models.Asset
{
    public class FavouriteDefinitionDto
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
    }
}
