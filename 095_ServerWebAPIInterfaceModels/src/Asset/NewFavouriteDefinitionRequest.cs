/*
 * Gives the name, media location and display region Guid for a new favourite definition.
 */
using Server.Domain.Enums;
using System;

namespace Server.WebAPI.Interface.Models.Asset
{
    public class NewFavouriteDefinitionRequest
    {
        public string Name { get; set; }
        public MediaLocation MediaLocation { get; set; }
        public Guid DisplayRegion { get; set; }
    }
}
