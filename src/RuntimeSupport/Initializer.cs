using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace RuntimeSupport
{
	// The runtime initializer: loads the string table once; a second call does nothing.
	internal static class Initializer
	{
		private static readonly object gate = new object();

		private static bool initialized;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void EnsureInitialized()
		{
			lock (gate)
			{
				if (initialized)
				{
					return;
				}
				initialized = true;
				Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(Resources2.StringTable.ResourceName);
				using (StreamReader reader = new StreamReader(stream))
				{
					Resources2.StringTable.Load(reader);
				}
			}
		}
	}
}

namespace Bootstrap
{
	internal static class StartupHelper
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
			RuntimeSupport.Initializer.EnsureInitialized();
		}
	}
}

internal static class Bootstrapper
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void Initialize()
	{
		RuntimeSupport.Initializer.EnsureInitialized();
	}
}
