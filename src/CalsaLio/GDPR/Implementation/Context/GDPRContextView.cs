/*
 * Context view typed to GDPRContext; it adds no members of its own.
 */
using CalsaLio.Strange;

namespace CalsaLio.GDPR.Implementation.Context
{
	public class GDPRContextView : HContextView<GDPRContext>
	{
	}
}
