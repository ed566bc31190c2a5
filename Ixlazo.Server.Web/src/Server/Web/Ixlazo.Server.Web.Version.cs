/*
 * Reports build identity: a revision number cut from the revision keyword text, and the file
 * version read from the version resource of this assembly's file on disk.
 */
using System;
using System.Text.RegularExpressions;
using Ixlazo;

namespace Ixlazo.Server.Web {

    public static class Version {

        public static string SvnRevision {
            get {
                // Takes the first run of digits, so "$Revision: 5171 $" yields "5171"; text with
                // no digits yields null.
                Match m = pattern.Match(AssemblyVersion.SvnRevisionText);
                if (m.Success) {
                    return (m.Value);
                }
                else {
                    return (null);
                }
            }
        }

        public static string FileVersion {
            get {
                // Location gives the path of the loaded assembly file, whose version resource
                // supplies FileVersion.
                String fileName = typeof(Version).Assembly.Location;
                System.Diagnostics.FileVersionInfo vinfo =
                                            System.Diagnostics.FileVersionInfo.GetVersionInfo(fileName);
                return (vinfo.FileVersion);
            }
        }

        /// <summary>
        /// The static initializer runs before SvnRevision first reads this field.
        /// </summary>
        private static readonly Regex pattern = new Regex(@"\d+");
    }
}
