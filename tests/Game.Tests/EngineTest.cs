using System;
using System.IO;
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

        protected EngineTest()
        {
            Engine.Reset(DataPath, false);
        }

        public void Dispose()
        {
            Directory.Delete(DataPath, true);
        }
    }
}
