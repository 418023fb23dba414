/*
 * Pool of UI Text elements that ConfigsWindow fills with chunks of config JSON.
 */
using UnityEngine.UI;

namespace CalsaLio.Development.Implementation.ConfigTabs
{
    public class UITextsPool : MonoPool<Text>
    {
    }
}
