/*
 * Hooks console handlers to a ClientApp's three licence events through an event provider made by
 * reflection. It then hands the app to a LicenseDialog to import the file named by the first
 * argument, and to a LicenseObserver for one check. The handlers must be in place before those
 * calls so the events reach them. The finally block unhooks them and disposes the provider on both
 * the success path and the missing-file path.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using LicClientUILib;

// Imports the licence file named on the command line for one application, then observes it once.
class Program
{
    static int Main(string[] args)
    {
        ClientApp app = new ClientApp();
        // The .NET Framework makes this provider itself when a handler is added to a ClientApp;
        // Mono does not, so it is made here from [ComEventInterface].
        var attribute = typeof(_IClientAppEvents_Event).GetCustomAttribute<ComEventInterfaceAttribute>();
        // The provider is constructed with app, so its add_ and remove_ calls hook that object's
        // events.
        var events = (_IClientAppEvents_Event)Activator.CreateInstance(attribute.EventProvider, app);
        Console.WriteLine("Rule: a licence is accepted when its text contains \"edition=full\"; "
            + "the observer's check, with no text, keeps the imported licence's answer.");
        // Captured by the handler, so the last verdict survives between calls: an import whose
        // text holds edition=full sets it true, and a later call with empty options returns true
        // again.
        bool licensed = false;
        _IClientAppEvents_ValidateLicenseEventHandler validate =
            (ClientApp pApp, string options, int type, ref bool result) =>
            {
                if (options != "")
                {
                    licensed = options.Contains("edition=full");
                }
                result = licensed;
                Console.WriteLine($"ValidateLicense(\"{options.Trim()}\", {(LICENSE_TYPE)type}): {result}");
            };
        _IClientAppEvents_LicenseChangedEventHandler changed = (pApp, options, type) =>
            Console.WriteLine($"LicenseChanged(\"{options.Trim()}\", {(LICENSE_TYPE)type})");
        _IClientAppEvents_LicenseLostEventHandler lost = pApp => Console.WriteLine("LicenseLost");
        events.add_ValidateLicense(validate);
        events.add_LicenseChanged(changed);
        events.add_LicenseLost(lost);
        try
        {
            LicenseDialog dialog = new LicenseDialog();
            dialog.AddApplication(app);
            // A missing file is expected to throw FileNotFoundException, which the catch below
            // turns into exit code 1.
            dialog.ImportLicenseFile(IntPtr.Zero, args[0], false);
            Console.WriteLine("ShowModal: " + dialog.ShowModal(IntPtr.Zero));
            LicenseObserver observer = new LicenseObserver();
            observer.AddApplication(app);
            Console.WriteLine("ObserveLicenses: " + observer.ObserveLicenses(0, IntPtr.Zero, 0));
            return 0;
        }
        catch (FileNotFoundException e)
        {
            Console.WriteLine(args[0] + ": " + e.Message);
            return 1;
        }
        finally
        {
            events.remove_ValidateLicense(validate);
            events.remove_LicenseChanged(changed);
            events.remove_LicenseLost(lost);
            ((IDisposable)events).Dispose();
        }
    }
}
