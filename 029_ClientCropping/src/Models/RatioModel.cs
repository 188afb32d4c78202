/*
 * Names an aspect ratio and holds its factor. The name is fixed, UpdateRatio replaces the factor,
 * and IsCustom starts false and can be set by callers.
 */
namespace Client.Cropping.Models
{
    public class RatioModel
    {
        public RatioModel(string ratioName, double ratioFactor)
        {
            RatioName = ratioName;
            RatioFactor = ratioFactor;
            IsCustom = false;
        }

        public string RatioName { get; }

        public double RatioFactor { get; private set; }
        
        public bool IsCustom { get; set; }

        public void UpdateRatio(double ratioFactor)
        {
            RatioFactor = ratioFactor;
        }
    }
}
