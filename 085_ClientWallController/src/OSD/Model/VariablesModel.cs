/*
 * Immutable pair of a display name and the variable token it stands for, both fixed at
 * construction.
 */
namespace Client.WallController.OSD.Model
{
    public class VariablesModel
    {
        public VariablesModel(string uiName, string variables)
        {
            UiName = uiName;
            Variables = variables;
        }

        public string UiName { get; }
        public string Variables { get; }
    }
}
