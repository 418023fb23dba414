using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using CalsaLio.Firebase;
using CalsaLio.Purchases.Implementation.Models;
using CalsaLio.Strange;
using CalsaLio.Utils;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// Base of the tests: a fresh engine with its own player data folder.
    /// </summary>
    public abstract class EngineTest : IDisposable
    {
        protected readonly string DataPath =
            Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

        /// <summary>An error line other than a release build's refusal of dev actions.</summary>
        public const string Errors = @"ERROR: (?!\[NullDevCustomisationModel\])";

        protected EngineTest()
        {
            Engine.Reset(DataPath, false);
            ClearProcessStatics();
        }

        /// <summary>
        /// On a device each start is a new process; here the statics the program keeps for the
        /// process (the Firebase app, the store connection, the contexts, the singletons' quit flag)
        /// are dropped before every run.
        /// </summary>
        public static void ClearProcessStatics()
        {
            foreach (var (type, field) in new[] { (typeof(HFirebaseApp), "instance"), (typeof(PurchasesModel), "storeController") })
            {
                type.GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            }
            ((IDictionary)typeof(HContext).GetField("contextMap", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
            foreach (Type singleton in typeof(HSingleton<>).Assembly.GetTypes().Where(t => t.BaseType is { IsGenericType: true } b && b.GetGenericTypeDefinition() == typeof(HSingleton<>)))
            {
                singleton.BaseType.GetField("isQuitting", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            }
        }

        public void Dispose()
        {
            Directory.Delete(DataPath, true);
        }
    }
}
