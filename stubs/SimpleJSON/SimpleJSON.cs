// Stand-in for the SimpleJSON parser: src only names its namespace in a using line, so the namespace is all there is.
namespace SimpleJSON
{
	internal static class Namespace { }
}
