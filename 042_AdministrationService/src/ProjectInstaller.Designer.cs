namespace Administration.Service
{
    using System.ServiceProcess;

    partial class ProjectInstaller
    {
        private System.ComponentModel.IContainer components;

        private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller1;

        #region Component Designer generated code
        private System.ServiceProcess.ServiceInstaller ServiceInstaller;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.serviceProcessInstaller1 = new System.ServiceProcess.ServiceProcessInstaller();
            this.ServiceInstaller = new System.ServiceProcess.ServiceInstaller();

            this.serviceProcessInstaller1.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.serviceProcessInstaller1.Password = null;
            this.serviceProcessInstaller1.Username = null;

            this.ServiceInstaller.Description = "Performs all disk and registry related operations required by WallControl 10";
            this.ServiceInstaller.DisplayName = "WallControl X Administration Service";
            this.ServiceInstaller.ServiceName = "WallControl X Administration Service";
            this.ServiceInstaller.StartType = System.ServiceProcess.ServiceStartMode.Automatic;

            this.Installers.AddRange(new System.Configuration.Install.Installer[] { this.serviceProcessInstaller1, this.ServiceInstaller });
        }
        #endregion
    }
}
