/*
 * Builds a one-block design in the LevelDesign scene with scripted clicks, exports it, and then
 * loads it back from the saved list in a second run. Both runs use DataPath as the working folder,
 * and finally restores the old folder for later tests. Between the runs the two design singletons
 * are set to null, so the second run builds new ones instead of keeping the first run's design in
 * memory.
 */
using System.IO;
using ChooChoo;
using Xunit;

namespace Game.Tests.LevelDesign
{
    public class LevelDesignTests : EngineTest
    {
        [Fact]
        public void DesignIsExportedAndLoadedBackFromTheList()
        {
            // The tool keeps its designs in ChooChooLevelDesigns under the working folder.
            string cwd = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(DataPath);
            try
            {
                // The first Export click comes before any name is typed, so it saves under the
                // empty name; the second saves as straight.
                string made = PlayerRun.Play(DataPath, "wait 1\nclick AddBlock\nclick None\nclick SetRailStart\nclick None\nclick SetWagon\n"
                    + "click Export\ntype LevelName straight\nclick Export\nwait 1\n", "--scene", "LevelDesign");
                Assert.DoesNotMatch(EngineTest.Errors, made);
                // An empty name is saved as it is: a file named ".json" and a row without a label.
                Assert.True(File.Exists("ChooChooLevelDesigns/.json"));
                Assert.Contains("\"BlockPresets\":[{\"Rails\":[{\"RailType\":4,\"Position\":0,", File.ReadAllText("ChooChooLevelDesigns/straight.json"));

                DesignSchemeLoader.Instance = null;
                DesignSchemeManager.Instance = null;
                string loaded = PlayerRun.Play(DataPath, "wait 1\nclick straight\nscreen\n", "--scene", "LevelDesign").Replace("\r", "");
                Assert.Contains("[Add block]\n[RailStart]\n[Wagon]\n[None]\n[Remove]\n", loaded);
                Assert.Contains("LevelName: straight", loaded);
                // The reloaded design holds 4 blocks, and the wagon set in the editor sits in slot
                // 1 of block 0.
                Assert.Equal(4, DesignSchemeManager.Instance.Blocks.Count);
                Assert.Equal(Rail.Type.Wagon, DesignSchemeManager.Instance.Blocks[0].Slots[1].Type);
            }
            finally
            {
                Directory.SetCurrentDirectory(cwd);
            }
        }
    }
}
