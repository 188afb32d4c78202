/*
 * Installer class marked with RunInstaller so installation tools discover it. Its constructor runs
 * the designer-generated setup, which adds a LocalSystem process installer and an automatic-start
 * service installer. Dispose releases the designer component container.
 */
namespace Administration.Service
{
    using System.ComponentModel;
    using System.Configuration.Install;
    using System.ServiceProcess;
    using Administration.Service.Wcf;
    using Castle.Windsor;
    using Core.Utility;
    using Core.Utility.Interfaces;
    using NLog;

    [RunInstaller(true)]
    public partial class ProjectInstaller : Installer
    {
        public ProjectInstaller()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The container is only disposed when present and disposal is explicit.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
