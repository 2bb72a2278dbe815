/*
 * Holds the process-wide UI language, chosen once at startup by Program.
 */
namespace Pic2Map {

    class Util {

        internal static Language Lang;
        internal enum Language {
            JP,
            EN
        }
    }
}
