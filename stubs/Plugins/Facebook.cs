// Stands in for the Facebook SDK's namespace Facebook.Unity, which scripts import and never
// call: one placeholder type so the using directives resolve.
namespace Facebook.Unity
{
	public static class FB {
	}
}
