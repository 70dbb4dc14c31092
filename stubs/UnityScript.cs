// Stand-in for UnityScript's runtime helper that the clouds' converted scripts call (UnityScript.Lang). Not its code.
namespace UnityScript.Lang
{
    public static class Extensions
    {
        public static int get_length(System.Array array) => array.Length;
    }
}
