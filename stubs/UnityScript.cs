// Stand-in for the UnityScript runtime: the array length helper that compiled UnityScript calls.
namespace UnityScript.Lang;

public static class Extensions {
	public static int get_length(System.Array array) => array.Length;
}
