/*
 * Reports whether the running system's OS version is exactly 5.1, by reading the major and minor
 * numbers from the environment.
 */
using System;

namespace SpielzeitManager {
    class OSLegacy {

        internal OSLegacy() {

        }

        //Vista -> Version 6.0
        //XP -> Version 5.1
        //2003 -> Version 5.2

        internal bool CheckForWindowsXP() {
            int MAJOR = System.Environment.OSVersion.Version.Major;
            int MINOR = System.Environment.OSVersion.Version.Minor;

            // Both parts must match, so 5.2 or 6.0 return false.
            if (MAJOR == 5 && MINOR == 1) return true;
            else return false;
        }
    }
}
