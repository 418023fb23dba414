// Stand-in for SRDebugger's entry points (SRDebug, IDebugService): no panel UI; the services are plain
// objects registered in SRServiceManager.
using System.Collections.Generic;
using SRDebugger;
using SRDebugger.Services;
using SRDebugger.Services.Implementation;
using SRF.Service;

public static class SRDebug
{
    public static IDebugService Instance => SRServiceManager.GetService<IDebugService>();

    public static bool IsInitialized => SRServiceManager.HasService<IDebugService>();

    /// <summary>
    /// Registers only these two services and builds no panel, unlike SRDebugger's Init, which sets
    /// up its full service set and the debug UI.
    /// </summary>
    public static void Init()
    {
        if (IsInitialized)
        {
            return;
        }
        if (!SRServiceManager.HasService<IOptionsService>())
        {
            SRServiceManager.RegisterService<IOptionsService>(new OptionsServiceImpl());
        }
        SRServiceManager.RegisterService<IDebugService>(new DebugServiceImpl());
    }
}

namespace SRDebugger.Services
{
    public interface IDebugService
    {
        void AddSystemInfo(InfoEntry entry, string category = "Default");
    }
}

namespace SRDebugger.Services.Implementation
{
    internal sealed class DebugServiceImpl : IDebugService
    {
        // Categories in the order they were first used, each with its entries in order.
        internal readonly List<KeyValuePair<string, List<InfoEntry>>> SystemInfo = new List<KeyValuePair<string, List<InfoEntry>>>();

        public void AddSystemInfo(InfoEntry entry, string category = "Default")
        {
            var entries = SystemInfo.Find(c => c.Key == category).Value;
            if (entries == null)
            {
                entries = new List<InfoEntry>();
                SystemInfo.Add(new KeyValuePair<string, List<InfoEntry>>(category, entries));
            }
            entries.RemoveAll(e => e.Title == entry.Title);
            entries.Add(entry);
        }
    }
}
