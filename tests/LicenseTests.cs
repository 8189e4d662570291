/*
 * xUnit tests setting out how the dialog, the observer and the event provider are expected to
 * behave across the COM boundary. Each event test builds a provider for its app with Events, then
 * adds handlers that record into captured lists or counters. It then drives the native objects and
 * asserts which handlers ran, how often and with what arguments.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using LicClientUILib;
using Xunit;

public class LicenseTests
{
    // The .NET Framework makes the event provider itself on the first add_ call; Mono does not.
    static _IClientAppEvents_Event Events(ClientApp app)
    {
        var attribute = typeof(_IClientAppEvents_Event).GetCustomAttribute<ComEventInterfaceAttribute>();
        return (_IClientAppEvents_Event)Activator.CreateInstance(attribute.EventProvider, app);
    }

    [Fact]
    public void DialogShowsAddedRemovedAndLoadedApplications()
    {
        LicenseDialog dialog = new LicenseDialog();
        ClientApp first = new ClientApp(), second = new ClientApp();
        dialog.AddApplication(first);
        dialog.AddApplication(second);
        Assert.Equal(2, dialog.ShowModal(IntPtr.Zero));
        dialog.RemoveApplication(first);
        Assert.Equal(1, dialog.ShowModal(IntPtr.Zero));
        dialog.LoadRegisteredApplications();
        // Registered applications include the two created above and possibly others, so only a
        // lower bound is checked here.
        int loaded = dialog.ShowModal(IntPtr.Zero);
        Assert.True(loaded >= 2);
        // Creating one more ClientApp, never added, must raise the loaded count by exactly one,
        // say from 5 to 6.
        new ClientApp();
        dialog.LoadRegisteredApplications();
        Assert.Equal(loaded + 1, dialog.ShowModal(IntPtr.Zero));
    }

    [Fact]
    public void ImportReachesValidateLicenseAndRaisesLicenseChangedWhenAccepted()
    {
        ClientApp app = new ClientApp();
        var events = Events(app);
        var validated = new List<string>();
        var changed = new List<string>();
        events.add_ValidateLicense((ClientApp pApp, string options, int type, ref bool result) =>
        {
            // The handler must receive the very object the test created, not another wrapper.
            Assert.Same(app, pApp);
            validated.Add(options + "/" + (LICENSE_TYPE)type);
            // Only text starting with good is accepted, so the first import passes and the second
            // fails.
            result = options.StartsWith("good");
        });
        events.add_LicenseChanged((pApp, options, type) => changed.Add(options + "/" + (LICENSE_TYPE)type));
        LicenseDialog dialog = new LicenseDialog();
        dialog.AddApplication(app);
        string file = Path.GetTempFileName();
        File.WriteAllText(file, "good licence");
        dialog.ImportLicenseFile(IntPtr.Zero, file, true);
        File.WriteAllText(file, "bad licence");
        dialog.ImportLicenseFile(IntPtr.Zero, file, true);
        File.Delete(file);
        Assert.Equal(new[] { "good licence/TYPE_SIMPLE", "bad licence/TYPE_SIMPLE" }, validated);
        // Both imports reach ValidateLicense with the file's text, but only the accepted one
        // raises LicenseChanged.
        Assert.Equal(new[] { "good licence/TYPE_SIMPLE" }, changed);
        // The file was deleted above, so this import must fail.
        Assert.Throws<FileNotFoundException>(() => dialog.ImportLicenseFile(IntPtr.Zero, file, true));
    }

    [Fact]
    public void ObserverReportsLostLicencesWhileNotSuspendedOrKilled()
    {
        ClientApp app = new ClientApp();
        var events = Events(app);
        bool accept = true;
        var lost = new List<ClientApp>();
        // The handler reads accept at each call, so changing it between checks flips the verdict.
        events.add_ValidateLicense((ClientApp pApp, string options, int type, ref bool result) => result = accept);
        events.add_LicenseLost(pApp => lost.Add(pApp));
        LicenseObserver observer = new LicenseObserver();
        observer.AddApplication(app);
        Assert.True(observer.ObserveLicenses(0, IntPtr.Zero, 0));
        Assert.Empty(lost);
        accept = false;
        Assert.False(observer.ObserveLicenses(0, IntPtr.Zero, 0));
        Assert.Same(app, Assert.Single(lost));
        observer.SuspendObserver();
        // Suspended: still false, yet no new LicenseLost.
        Assert.False(observer.ObserveLicenses(0, IntPtr.Zero, 0));
        Assert.Single(lost);
        observer.ResumeObserver();
        Assert.False(observer.ObserveLicenses(0, IntPtr.Zero, 0));
        Assert.Equal(2, lost.Count);
        accept = true;
        // accept is true again, so only KillObserver accounts for the false result and the
        // unchanged count.
        observer.KillObserver();
        Assert.False(observer.ObserveLicenses(0, IntPtr.Zero, 0));
        Assert.Equal(2, lost.Count);
    }

    [Fact]
    public void HandlersAreAddedAndRemovedOneAtATimeAndDisposeUnhooksThemAll()
    {
        ClientApp app = new ClientApp();
        var events = Events(app);
        LicenseObserver observer = new LicenseObserver();
        observer.AddApplication(app);
        int calls = 0;
        _IClientAppEvents_LicenseLostEventHandler handler = pApp => calls++;
        // No ValidateLicense handler is added here; observe resets calls and returns how many
        // LicenseLost invocations one check made.
        Func<int> observe = () => { calls = 0; observer.ObserveLicenses(0, IntPtr.Zero, 0); return calls; };
        events.add_LicenseLost(handler);
        events.add_LicenseLost(handler);
        Assert.Equal(2, observe());
        events.remove_LicenseLost(handler);
        Assert.Equal(1, observe());
        // A new lambda is a different delegate, so removing it leaves the one remaining
        // registration.
        events.remove_LicenseLost(pApp => { });
        Assert.Equal(1, observe());
        events.remove_LicenseLost(handler);
        Assert.Equal(0, observe());
        events.add_LicenseLost(handler);
        Assert.Equal(1, observe());
        ((IDisposable)events).Dispose();
        // Dispose unhooks every remaining sink, so a check calls nothing.
        Assert.Equal(0, observe());
    }
}
