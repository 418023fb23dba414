/*
 * Export turns each block of the design scheme into a BlockPreset in the manager's order. It wraps
 * them in a LevelDesignPreset and saves that through DesignSchemeLoader, named by the text in
 * LevelNameText.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ChooChoo
{
    public class LevelDesignExporter : MonoBehaviour
    {
        public Text LevelNameText;

        public void Export()
        {
            // Without a name field nothing is built or saved.
            if (LevelNameText == null)
            {
                return;
            }

            var blockPresets = new List<BlockPreset>();
            
            foreach (var b in DesignSchemeManager.Instance.Blocks)
            {
                blockPresets.Add(b.ToBlockPreset());
            }
            
            var levelDesignPreset = new LevelDesignPreset(blockPresets);

            {
                DesignSchemeLoader.Instance.SaveLevel(levelDesignPreset, LevelNameText.text);
            }
        }
    }
}
