using Client.Domain.Models;
using Client.ServiceReference.WebAPI.WallServer;


namespace Client.ServiceReference.Translators
{
    public interface IOpenLayoutDtoTranslator
    {
        /// <summary>
        /// If the layout information represents a server layout, the id property will represent the layout id otherwise it will be null
        /// if the layout information is a local layout(not saved to server), the xmlString property represents the current local layout
        /// </summary>
        /// <param name="layoutInformationDto" >Represents an open layout on the server, which can either be a saved server layout or a local layout</param>
        OpenLayoutInfo Translate(LayoutInformationDto layoutInformationDto);
    }
}
