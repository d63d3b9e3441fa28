using System;

namespace GooglePlayGames
{
    /// <summary>
    /// Compare versions with VersionInt; VersionString is only for display. MinGmsCoreVersionCode
    /// follows the Play services versionCode scheme.
    /// </summary>
    public class PluginVersion
    {
        /** Numeric version code. This number is used internally to compare different versions. */
        public const int VersionInt = 2306;

        /**
         * User-visible version string.
         */
        public const string VersionString = "0.9.02";

        /**
         * The minimum version of Google Play Services this plugin works with.  This
         * version code uniquely identifies each version of GPS.  For example (from http://goo.gl/Scjc2):
         * Version 3.1.36 of the Google Play services client library => versionCode 3136036.
         */
        public const long MinGmsCoreVersionCode = 4452000;
    }
}
