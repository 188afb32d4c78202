/*
 * Builds the OSD text, font and colour factories once in the constructor and exposes them as
 * read-only properties; only the text factory receives the VfxManaged instance.
 */
using NativeAPIs.VfxEasy.Common.Factories;
using NativeAPIs.VfxEasy.Osd.Factories;
using NativeAPIs.VfxManaged;

namespace Server.Service.WallController.Operations.OSD
{
    public class OsdFactory : IOsdFactory
    {
        public OsdFactory()
        {
            var osdManaged = new VfxManaged();

            OsdTextFactory = new OsdTextFactory(osdManaged);            
            OsdFontFactory = new OsdFontFactory();
            VfxColourFactory = new VfxColourFactory();
        }
        public IOsdTextFactory OsdTextFactory { get; }
        public IOsdFontFactory OsdFontFactory { get; }
        public IVfxColourFactory VfxColourFactory { get; }
    }
}
