/*
 * Lists saved level designs and saves new ones as JSON files in a folder relative to the working
 * directory. On Start it makes sure the folder exists, parses each .json file into a preset, and
 * spawns one list button per preset, stacked downward. The file list and the preset list share
 * indices, and that is how a button gets its file name. SaveLevel writes the file, then either
 * updates the existing button with that name or appends a new entry to both lists and adds a new
 * button.
 */
using ChooChoo;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class DesignSchemeLoader : MonoBehaviour
{
    public Transform LevelListRoot;
    public GameObject LevelListItem;

    public List<LevelDesignPreset> LevelDesignPresets;

    private Vector3 levelListItemPos;
    private List<string> levelFiles;

    private const string levelDirectoryName = "ChooChooLevelDesigns";

    private LDLoadedDesigns loadedDesigns;
    /// <summary>
    /// A second instance destroys its own object, and Instance keeps pointing at the first one.
    /// </summary>
    private void Awake()
    {
        if (Instance == null)
        { Instance = this; }
        else
        {
            Destroy(gameObject);
        }

        Init();
    }

    private void Init()
    {
        levelFiles = new List<string>();
        levelListItemPos = new Vector3(0, 150f, 0);
        LevelDesignPresets = new List<LevelDesignPreset>();
    }

    private void Start()
    {
        if(!Directory.Exists(levelDirectoryName))
        {
            Directory.CreateDirectory(levelDirectoryName);
        }
        loadedDesigns = gameObject.GetComponentInChildren<LDLoadedDesigns>();
        LoadFiles();
        FillLevelList();
    }

    private void LoadFiles()
    {
        // levelFiles and LevelDesignPresets stay index-aligned; a file whose JSON parses to null
        // is dropped from both.
        levelFiles = Directory.GetFiles(levelDirectoryName, "*.json").ToList();
        // The loop runs over a copy, so removing an unparsable file from levelFiles does not
        // disturb it.
        foreach(string file in levelFiles.ToArray())
        {
            LevelDesignPreset preset = JsonUtility.FromJson<LevelDesignPreset>(File.ReadAllText(file));
            if (preset!= null)
            {
                LevelDesignPresets.Add(preset);
            }
            else
            {
                levelFiles.Remove(file);
            }
        }
    }

    private void AddLevelListItem(LevelDesignPreset preset)
    {
        var item = SpawnHelper.SpawnObj(LevelListItem, LevelListRoot, levelListItemPos);
        // IndexOf matches this preset instance, so the name comes from the file at the same index;
        // for example, preset 2 takes the name of levelFiles[2] without its folder and extension.
        string itemName = Path.GetFileNameWithoutExtension(levelFiles[LevelDesignPresets.IndexOf(preset)]);
        LDListItem levelListItem = item.GetComponent<LDListItem>();
        levelListItem.LevelDesignPreset = preset;
        loadedDesigns.AddListItem(levelListItem, itemName);
        // Each new button sits 16 units below the previous one, starting at y 150.
        levelListItemPos.y += -16f;
    }

    private void FillLevelList()
    {
        foreach(var preset in LevelDesignPresets)
        {
            AddLevelListItem(preset);
        }
    }

    public void SaveLevel(LevelDesignPreset preset, string name)
    {
        File.WriteAllText(levelDirectoryName+"/"+name+ ".json", JsonUtility.ToJson(preset));
        // Matching is by displayed name, so saving under an existing name overwrites that file and
        // swaps the button's preset in place instead of adding a duplicate.
        var p = loadedDesigns.ItemList.FirstOrDefault(i => i.Name.Equals(name));
        if(p != null)
        {
            p.LevelDesignPreset = preset;
            return;
        }
        LevelDesignPresets.Add(preset);
        levelFiles.Add(levelDirectoryName + "/" + name + ".json");
        AddLevelListItem(preset);
        
    }

    public static DesignSchemeLoader Instance;
}
