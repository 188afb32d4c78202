/*
 * Builds a database path under program data and creates its folder.
 */
namespace Server.DBConnector
{
    public interface IProgramDataFileHelper
    {
        string CombineFileNameWithProgramData(string addToProgramData);

        void GenerateFolder(string fullFilePath);
    }
}
