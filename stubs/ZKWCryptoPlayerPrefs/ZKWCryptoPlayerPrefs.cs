// Stand-in for the encrypted-PlayerPrefs asset: src only names its namespace in a using line, so the namespace is all there is.
namespace ZKWCryptoPlayerPrefs
{
	internal static class Namespace { }
}
