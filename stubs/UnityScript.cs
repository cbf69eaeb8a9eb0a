// Stand-in for the UnityScript runtime's array extensions, which button_settings_s calls.
namespace UnityScript.Lang
{
    public static class Extensions
    {
        public static int get_length(System.Array a) { return a.Length; }
    }
}
