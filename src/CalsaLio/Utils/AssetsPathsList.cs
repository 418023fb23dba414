using System.Collections.Generic;
using CalsaLio.Utils.Attributes;
using UnityEngine;

namespace CalsaLio.Utils
{
    /// <summary>
    /// Holds Resources paths so devices can list assets without scanning the Resources folder.
    /// </summary>
    [CreateAssetMenu(fileName = "AssetsPathsList.asset", menuName = "CalsaLio/Utils/AssetsPathsList")]
    /// <summary>
    /// This ScriptableObject asset contains all paths from Resources folder that can be loaded.
    /// It is generated automatically from BravoVio editor extensions in "Tools/CalsaLio/Save Resources Paths to Asset"
    /// This list is used on device for getting the assets list without accessing Resources folder that will be slower.
    /// </summary>
    public class AssetsPathsList : ScriptableObject
    {
        /// <summary>
        /// Filled by an editor tool; may be null on a freshly created asset.
        /// </summary>
        [SerializeField] private List<string> paths;
        
        /// <summary>
        /// Public list of all paths.
        /// </summary>
        public List<string> Paths => paths;
    }
}
