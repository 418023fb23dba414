/*
 * Config asset holding candidate nicknames and a number-suffix range. It builds random nicknames,
 * and an editor context-menu action refills the list from a comma-separated text resource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalsaLio.Config;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Profile.Nicknames
{
    [CreateAssetMenu(fileName = "NicknamesConfig.asset", menuName = "CalsaLio/Social/NicknamesConfig")]
    public class NicknamesConfig : AbstractConfig
    {
        [SerializeField]
        private List<string> nicknames;

        [SerializeField]
        private int minNumberSuffix;

        [SerializeField]
        private int maxNumberSuffix;

        public string GetRandomNickname()
        {
            String result = string.Empty;
            // With an empty list the result holds only the suffix, which keeps its leading space.
            if (nicknames.Count != 0)
            {
                result += nicknames[UnityEngine.Random.Range(0, nicknames.Count)];
            }

            // Unity's int Random.Range excludes the max, so min 1 and max 100 gives suffixes 1 to
            // 99. Equal or reversed bounds add no suffix.
            if (minNumberSuffix < maxNumberSuffix)
            {
                result += " " + UnityEngine.Random.Range(minNumberSuffix, maxNumberSuffix);
            }

            return result;
        }

        [ContextMenu("LoadFromFile")]
        public void LoadFromFile()
        {
            var separator = new[]
            {
                ','
            };

            var data = Resources.Load("NicknamesList") as TextAsset;

            if (data == null)
                return;
            
            // Each piece is trimmed of whitespace and then of quotes, so "Fox", Owl gives Fox and
            // Owl. Empty pieces are dropped.
            nicknames = data.text
                .Split(separator)
                .Select(q => q.Trim().Trim('"'))
                .Where(q => !string.IsNullOrEmpty(q))
                .ToList();
        }
    }
}
