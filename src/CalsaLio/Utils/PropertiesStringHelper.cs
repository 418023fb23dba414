/*
 * Empty abstract base with a protected constructor, so only subclasses can be created.
 */
namespace CalsaLio.Utils {
	public abstract class PropertiesStringHelper {
		protected PropertiesStringHelper() {
		}
	}
}
