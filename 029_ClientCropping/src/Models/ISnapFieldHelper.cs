namespace Client.Cropping.Models
{
    public interface ISnapFieldHelper
    {
        void Initialise(ICroppingContext croppingContext);

        int ScaleHorizontally(double coordinate);

        int ScaleVertically(double coordinate);
    }
}
