/*
 * Pool of ConfigButton instances that ConfigsWindow reuses for config headers.
 */
namespace CalsaLio.Development.Implementation.ConfigTabs
{
    public class ConfigButtonsPool : MonoPool<ConfigButton>
    {
    }
}
