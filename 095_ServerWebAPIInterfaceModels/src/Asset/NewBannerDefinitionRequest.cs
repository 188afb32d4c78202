/*
 * Wraps a full banner definition edit model for creating a definition.
 */
namespace Server.WebAPI.Interface.Models.Asset
{
    public class NewBannerDefinitionRequest
    {
        public BannerDefinitionEditDto EditModel { get; set; }
    }
}
