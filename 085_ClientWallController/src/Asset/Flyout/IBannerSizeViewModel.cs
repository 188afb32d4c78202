/*
 * Declares the contract for a banner's size settings view model, covering font size choices,
 * width, height and margin, with a dirty flag and PropertyChanged notification.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Client.ServiceReference.WebAPI.WallServer;

namespace Client.WallController.Asset.Flyout
{
    public interface IBannerSizeViewModel
    {
        event PropertyChangedEventHandler PropertyChanged;
        List<int> AllowedFontSizes { get; }
        int FontSizeSelected { get; set; }
        int FontSize { get; set; }
        int DefaultWidth { get; set; }
        /// <summary>
        /// Unlike DefaultWidth, this property has no setter on the interface.
        /// </summary>
        int DefaultHeight { get; }
        int Margin { get; set; }
        bool IsDirty { get; set; }
        /// <summary>
        /// Receives the edit DTO, a double font scalar and a read-only flag; FontScalarUpdated
        /// takes a later scalar on its own.
        /// </summary>
        void ResetControl(BannerDefinitionEditDto editDto, double fontScalar, bool readOnly);
        void FontScalarUpdated(double fontScalar);
    }
}
