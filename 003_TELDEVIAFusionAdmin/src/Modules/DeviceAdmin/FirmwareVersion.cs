/*
 * Parses firmware build strings of several dash-separated shapes into numeric version fields, a
 * release tag and a build number, and orders two such versions. Parse splits on '-' and picks one
 * of three helpers by the number of parts; each helper reads the major.minor.engineering triple
 * through TryParseFileVersion. Any exception or unrecognised shape gives null. Compare ranks by
 * major, minor and engineering, then by build when the tags match, and otherwise by tag rank.
 */
using System;
using TELDEVIA.Fusion.Core.Logging;

namespace TELDEVIA.Fusion.Admin.Modules.DeviceAdmin
{
    public class FirmwareVersion : IComparable
    {
        public string ProductName;
        public string Model;
        public int Major, Minor, Engineering;
        public string Tag;
        public int Build;

        //Assign index to tags so we can compare tags
        public int TagIndex
        {
            // Any tag outside the four known names, including null, ranks 0, below alpha; matching
            // is case-sensitive.
            get
            {
                //release > rc > beta > alpha
                if (Tag == "release")
                    return 4;
                if (Tag == "rc")
                    return 3;
                if (Tag == "beta")
                    return 2;
                return Tag == "alpha" ? 1 : 0;
            }
        }

        /// <summary>
        /// Prints Major.Minor.Build and leaves out Engineering and Tag, so 1.2.3-beta.45 prints as
        /// 1.2.45, and a string without a build prints Build as 2147483647.
        /// </summary>
        public override string ToString()
        {
            return
                $"{Major.ToString()}.{Minor.ToString()}.{Build.ToString()}";
        }

        /// <summary>
        ///     Firmware version parser, it is intended to be backwards compatible with many older build strings as well as
        ///     new.
        /// </summary>
        /// <param name="buildString">The build string to parse.</param>
        /// <returns>Parsed FirmwareVersion object</returns>
        public static FirmwareVersion Parse(string buildString)
        {
            try
            {
                //First try for the new build string format
                //Either "[nick|mgw|spu|blaster]-[model]-[major.minor.engineering]-[tag].[build]"
                //Or     "[nick|mgw|spu|blaster]-[major.minor.engineering]-[tag].[build]"
                var parts = buildString.Split('-');
                // Any part count other than 2, 3 or 4, such as a bare "prod" or a name with five
                // dashes, falls through to the final null without logging.
                switch (parts.Length)
                {
                    //string looks like "[nick|mgw|spu|blaster]-[major.minor.engineering]"
                    case 2:
                        return ParseLength2String(parts);
                    //string might look like "[nick|mgw|spu|blaster]-[model]-[major.minor.engineering]" or "[nick|mgw|spu|blaster]-[major.minor.engineering]-[tag].[build]"
                    case 3:
                        return ParseLength3String(parts);
                    //string looks like  "[nick|mgw|spu|blaster]-[model]-[major.minor.engineering]-[tag].[build]"
                    case 4:
                        return ParseLength4String(parts);
                }
            }
            catch (Exception)
            {
                // Reached when a helper throws, for example int.Parse on a non-numeric build, or a
                // tag with no '.' so that index 1 is missing; a null buildString also lands here.
                Logger.LogMessage(MessageLevel.Error, "Failed to part file version from string " + buildString);
                return null;
            }

            return null;
        }

        private static FirmwareVersion ParseLength2String(string[] parts)
        {
            var firmwareVersion = new FirmwareVersion
            {
                ProductName = parts[0]
            };
            if (!TryParseFileVersion(parts[1], out firmwareVersion.Major, out firmwareVersion.Minor,
                    out firmwareVersion.Engineering)) return null;
            // A string without a tag counts as release with Build int.MaxValue. In Compare, an
            // untagged 1.2.3 therefore ranks above release 1.2.3 build 7, because both tags are
            // "release" and MaxValue is larger.
            firmwareVersion.Tag = "release"; //Assign arbitrary values to the version numbers that don't exist
            firmwareVersion.Build = int.MaxValue;
            firmwareVersion.Model = "unknown";
            return firmwareVersion;
        }

        private static FirmwareVersion ParseLength3String(string[] parts)
        {
            var firmwareVersion = new FirmwareVersion
            {
                ProductName = parts[0]
            };
            var subParts2 = parts[1].Split('.');

            // A second part with no '.' is read as a model, and otherwise as the version triple:
            // "prod-X1-1.2.3" gives Model X1, while "prod-1.2.3-beta.45" gives Tag beta, Build 45
            // and Model unknown.
            if (subParts2.Length == 1)
            {
                if (!TryParseFileVersion(parts[2], out firmwareVersion.Major, out firmwareVersion.Minor,
                        out firmwareVersion.Engineering)) return null;
                firmwareVersion.Model = parts[1];
                firmwareVersion.Tag = "release"; //Assign arbitrary values to the version numbers that don't exist
                firmwareVersion.Build = int.MaxValue;
            }
            else
            {
                if (!TryParseFileVersion(parts[1], out firmwareVersion.Major, out firmwareVersion.Minor,
                        out firmwareVersion.Engineering)) return null;
                var subparts3 = parts[2].Split('.');
                firmwareVersion.Tag = subparts3[0];
                firmwareVersion.Build = int.Parse(subparts3[1]);
                firmwareVersion.Model = "unknown";
            }
            return firmwareVersion;
        }

        private static FirmwareVersion ParseLength4String(string[] parts)
        {
            var firmwareVersion = new FirmwareVersion
            {
                ProductName = parts[0],
                Model = parts[1]
            };
            if (!TryParseFileVersion(parts[2], out firmwareVersion.Major, out firmwareVersion.Minor,
                    out firmwareVersion.Engineering)) return null;
            // Only the first two '.' fields are read, so "beta.45.swu" still gives Tag beta and
            // Build 45.
            var subparts4 = parts[3].Split('.');
            firmwareVersion.Tag = subparts4[0];
            firmwareVersion.Build = int.Parse(subparts4[1]);
            return firmwareVersion;
        }

        private static bool TryParseFileVersion(string version, out int major, out int minor, out int engineering)
        {
            try
            {
                // Fewer than three fields, or a non-numeric one, throws inside the try and returns
                // false with all three outputs set to zero. Fields after the third, such as a
                // ".swu" extension, are ignored.
                var subparts = version.Split('.');
                major = int.Parse(subparts[0]);
                minor = int.Parse(subparts[1]);
                engineering = int.Parse(subparts[2]);
            }
            catch
            {
                major = 0;
                minor = 0;
                engineering = 0;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns 1 when subject is newer than reference, -1 when it is older and 0 when they are
        /// equal; both arguments must be non-null. Two different tags of the same rank, such as two
        /// unknown tags, compare as 0 without looking at Build.
        /// </summary>
        public static int Compare(FirmwareVersion reference, FirmwareVersion subject)
        {
            if (subject.Major > reference.Major)
                return 1;
            if (subject.Major < reference.Major)
                return -1;

            if (subject.Minor > reference.Minor)
                return 1;
            if (subject.Minor < reference.Minor)
                return -1;

            if (subject.Engineering > reference.Engineering)
                return 1;
            if (subject.Engineering < reference.Engineering)
                return -1;

            if (reference.Tag == subject.Tag)
            {
                if (subject.Build > reference.Build)
                    return 1;
                if (subject.Build < reference.Build)
                    return -1;
                return 0;
            }
            if (subject.TagIndex > reference.TagIndex)
                return 1;
            return subject.TagIndex < reference.TagIndex ? -1 : 0;
        }

        /// <summary>
        /// Passes this as the reference, so the result is 1 when obj is the newer version and -1
        /// when this is newer. Any object that is not a FirmwareVersion, including null, compares
        /// as 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is FirmwareVersion)
            {
                return Compare(this, (FirmwareVersion) obj);
            }
            return 0;
        }
    }
}
