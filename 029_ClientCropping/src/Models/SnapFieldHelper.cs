/*
 * Snaps a coordinate to the cropping context's vertical or horizontal step through the RoundOff
 * extension, then truncates the result to an int. Initialise must supply the context before either
 * method is called.
 */
using Client.Common.ExtensionMethods;
using Client.Domain.Sources.Interfaces;

namespace Client.Cropping.Models
{
    public class SnapFieldHelper: ISnapFieldHelper
    {
        private ICroppingContext croppingContext;
        public void Initialise(ICroppingContext croppingContext)
        {
            this.croppingContext = croppingContext;
        }

        public int ScaleVertically(double coordinate)
        {
            return (int)coordinate.RoundOff(croppingContext.VerticalStep);
        }

        public int ScaleHorizontally(double coordinate)
        {
            return (int)coordinate.RoundOff(croppingContext.HorizontalStep);
        }
    }
}
