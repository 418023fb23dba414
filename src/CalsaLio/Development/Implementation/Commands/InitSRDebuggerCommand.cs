/*
 * Prepares SRDebugger and puts the injected options service in place of its own. On the first run
 * it initialises the debugger, removes the default options service and adds framework info rows
 * for build date, user IDs and safe area. On later runs it only removes the current options
 * service. In both cases the injected service is registered last.
 */
using CalsaLio.Analytics;
using CalsaLio.API;
using CalsaLio.Auth;
using CalsaLio.Development.API;
using CalsaLio.Development.API.Models;
using CalsaLio.Strange;
using SRDebugger;
using SRDebugger.Services;
using SRF.Service;
using UnityEngine;

namespace CalsaLio.Development.Implementation.Commands
{
    public class InitSRDebuggerCommand : HCommand
    {
        private const string FRAMEWORK_CATEGORY = "Framework";
        
        [Inject] private IHOptionsService optionsService;
        [Inject] private IAuthService auth;
        [Inject] private IAnalyticsUserID analyticsUserId;
        
        public override void Execute()
        {
            if (IsSRDebuggerInitialised == false)
            {
                SRDebug.Init();
                // Removed right after Init so that the injected service registered at the end
                // takes its place.
                SRServiceManager.UnRegisterService<IOptionsService>();

                SRDebug.Instance.AddSystemInfo(InfoEntry.Create("Build date", BuildDate.TryGetBuildDate()), FRAMEWORK_CATEGORY);
                SRDebug.Instance.AddSystemInfo(InfoEntry.Create("User ID", () => auth.UserID), FRAMEWORK_CATEGORY);
                SRDebug.Instance.AddSystemInfo(InfoEntry.Create("Safe Area", () => Screen.safeArea), FRAMEWORK_CATEGORY);
                SRDebug.Instance.AddSystemInfo(InfoEntry.Create("HBI User ID", () => analyticsUserId.UserId), FRAMEWORK_CATEGORY);
            }
            else
            {
                // Removing the previous registration first lets a repeated Execute register the
                // injected service again.
                SRServiceManager.UnRegisterService<IOptionsService>();
            }
            SRServiceManager.RegisterService<IOptionsService>(optionsService);
        }
        
        /// <summary>
        /// The presence of the debug service is taken as proof that SRDebug.Init has already run.
        /// </summary>
        private bool IsSRDebuggerInitialised => SRServiceManager.HasService<IDebugService>();
    }
}
