using System.ComponentModel;
using System.Collections;
using System.Configuration.Install;
using Microsoft.Win32;
namespace Website_Blocker
{
    /// <summary>
    /// RunInstaller(true) lets installer tools such as InstallUtil find this class and run it
    /// during setup and removal.
    /// </summary>
    [RunInstaller(true)]
    public class wsbInstaller : Installer
    {
        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
            // This runs only after base.Install returns, so an install that throws records no
            // date.
            Utility.AddInstallDate();
        }

        public override void Commit(IDictionary savedState)
        {
            base.Commit(savedState);
        }

        public override void Uninstall(IDictionary savedState)
        {
            // The program's own cleanup runs before base.Uninstall, ahead of the base installer's
            // removal steps.
            Utility.DeactivateUser();
            Utility.CleanRegistry();    //clean the registry
            Host.CleanHosts();          //clean the hosts file
            base.Uninstall(savedState);
        }
    }
}
