using UnityEngine;

namespace CalsaLio.Utils
{
    /// <summary>
    /// This MonoBehaviour is a shortcut for DontDestroyOnLoad method.
    /// </summary>
    public class DontDestroyOnLoad : MonoBehaviour
    {
        private void Awake()
		{
			// Keeps this object alive across scene loads.
			DontDestroyOnLoad(gameObject);
        }
    }
}
