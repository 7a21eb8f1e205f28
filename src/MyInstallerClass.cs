/*
 * Registers the assembly for COM when the package is installed and unregisters it on removal,
 * keeping a shared UnInstall flag under the settings key in step. Install clears the flag after
 * registration and then opens a welcome page in the browser. Uninstall raises the flag, waits 15
 * seconds and only then deletes the whole settings key. A failed COM step throws InstallException
 * and aborts the operation, while failures in the later registry and browser steps are swallowed.
 */
using System;
using System.Collections;   //collections are for iExplorer and Internet ShortCuts
using System.Runtime.InteropServices;
using System.Configuration.Install;
using System.Diagnostics;
using System.Threading;


[System.ComponentModel.RunInstaller(true)]
public class MyInstallerClass : System.Configuration.Install.Installer
{
    public override void Install(System.Collections.IDictionary stateSaver)
    {

        base.Install(stateSaver);
        RegistrationServices RS = new RegistrationServices();

        // SetCodeBase records the assembly's file location in the registration, so COM clients can
        // load it from where it was installed.
        if (!RS.RegisterAssembly(this.GetType().Assembly, AssemblyRegistrationFlags.SetCodeBase))
        {
            throw new InstallException("Failed To Register for COM");
        }

        Globals.Globals.SetRegistryValue(@"Software\RIPPopups\Action", "UnInstall", bool.FalseString);
        String szDefaultPath = Globals.Globals.GetRegistryStr(@"Software\RIPPopups\Static", "LocalPath", @"C:\Program Files\RIPPopUps\");

        try
        {
            Process.Start("iexplore", "http://www.LanbeLor.example/RIPPopUps/?Interest=WelcomePage");
        }
        catch
        {
        }


    }
    public override void Uninstall(System.Collections.IDictionary savedState)
    {

        base.Uninstall(savedState);

        RegistrationServices RS = new RegistrationServices();

        if (!RS.UnregisterAssembly(this.GetType().Assembly))
        {
            throw new InstallException("Failed To Unregister for COM");
        }
        try
        {
            Globals.Globals.SetRegistryValue(@"Software\RIPPopups\Action", "UnInstall", bool.TrueString);
            Globals.Globals.fUninstall = true;
            Globals.Globals.SetRegistryValue(@"Software\RIPPopups\Action", "SoundOn", bool.TrueString);
            // The pause sits between raising the flag and deleting the key that holds it, giving
            // anything that reads UnInstall 15 seconds to see True before the key is gone.
            Thread.Sleep(15000);
            Globals.Globals.DeleteSubKey(@"Software\RIPPopups");

            Process.Start("iexplore", "http://www.LanbeLor.example/RIPPopUps/?Interest=Uninstall");
        }
        catch
        {
        }

    }





}
