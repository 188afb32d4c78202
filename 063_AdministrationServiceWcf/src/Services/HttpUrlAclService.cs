namespace Administration.Service.Wcf.Services
{
    /// <summary>
    /// Handles logic to add an HTTP url Access Control List using NetSh
    /// </summary>
    public class HttpUrlAclService : IHttpUrlAclService
    {
        private readonly INetShCommandExecutor netShCommandExecutor;

        public HttpUrlAclService(INetShCommandExecutor netShCommandExecutor)
        {
            this.netShCommandExecutor = netShCommandExecutor;
        }

        /// <summary>
        /// Adds an HTTP URL Access Control List to the specified port
        /// </summary>
        /// <param name="port">The port to add to</param>
        public void AddUrlAcl(ushort port)
        {
            this.netShCommandExecutor.ExecuteNetShCommand($"http add urlacl url=http://+:{port}/ sddl=\"D:(A;;GX;;;S-1-1-0)\"");
        }

        /// <summary>
        /// Deletes an HTTP URL Access Control List from the specified port
        /// </summary>
        /// <param name="port">The port to delete from</param>
        public void DeleteUrlAcl(ushort port)
        {
            this.netShCommandExecutor.ExecuteNetShCommand($"http delete urlacl url=http://+:{port}/");
        }
    }
}
