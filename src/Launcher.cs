/*
 * Starts the program by running Bootstrapper.Initialize and then handing control to
 * DeDuplicatorUtility.App.Main on an STA thread.
 */
using System.Runtime.CompilerServices;

#pragma warning disable 1591

internal class Launcher {

    [MethodImpl(MethodImplOptions.NoInlining)]
    [System.STAThread]
    [System.Diagnostics.DebuggerNonUserCode]
    public static void Main()
    {
        Bootstrapper.Initialize();
        DeDuplicatorUtility.App.Main();
    }

    /// <summary>
    /// This static constructor runs before the body of Main, so Bootstrapper.Initialize is reached
    /// here first and then again inside Main.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static Launcher()
    {
        Initialize();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void Initialize()
    {
        Bootstrapper.Initialize();
    }
}

#pragma warning restore 1591
namespace LicenseConstants {
#pragma warning disable 1591
    
    internal enum TrialUnit {
        
        Trial_Days,
        
        Runtime_Minutes,
    }

#pragma warning restore 1591
}
