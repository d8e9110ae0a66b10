namespace nsoftware.core {
using System;
using System.ComponentModel;
using nsoftware.core.j2cs;
/// <summary>
/// The components' licence step. A licence (an init string, or a saved key) is checked with the
/// component's own validator, ibo11aq.a(licence, key, version); any result other than 0 refuses
/// it with a LicenseException. No licence is stored or looked up anywhere, and nothing here
/// accepts a key: the product key and version are not part of this build (null and 0 are
/// passed), and the codec ibo11aq needs for a full-length licence is not part of it either.
/// </summary>
internal class ibo11a4 {
    /// <summary>
    /// The result used when the licence codec is missing from this build.
    /// </summary>
    private const int CodecMissing = 100;

    /// <summary>
    /// Checks the runtime licence given as init string; throws LicenseException when it is not
    /// valid.
    /// </summary>
    public static void a(int product, Type type, string initString) {
        int status = Check(initString == null ? null : ibo11b3.b(ibo11n.a(initString + "\0")));
        if (status != 0) {
            throw new LicenseException(type, null, Describe(type, status));
        }
    }

    /// <summary>
    /// Checks a licence object (null when no key was found); throws LicenseException when it is
    /// not valid.
    /// </summary>
    public static void a(int product, Type type, ibo11by licence) {
        int status = Check(licence == null ? null : licence.a());
        if (status != 0) {
            throw new LicenseException(type, null, Describe(type, status));
        }
    }

    /// <summary>
    /// The licence key installed for the product, or null with error set. No key is installed
    /// with this build, so the answer is always null with 17 (no licence, as ibo11aq reports for a
    /// missing one).
    /// </summary>
    public static string a(int product, Type type, ref int error) {
        error = 17;
        return null;
    }

    /// <summary>
    /// The text for the About box: the installed licence key, or null with error set (always the
    /// latter with this build, see a(int, Type, ref int)). key is passed through unchanged.
    /// </summary>
    public static string a(int product, Type type, ref int error, ref string key, bool flag) {
        return a(product, type, ref error);
    }

    /// <summary>
    /// The text for a licence check result, from the checks ibo11aq makes.
    /// </summary>
    public static string a(int status) {
        switch (status) {
            case 0:
                return "The license is valid.";
            case 1:
            case 2:
            case 3:
            case 4:
                return "The license key is not valid (check code " + status + ").";
            case 9:
                return "The license has EXPIRED.";
            case 10:
                return "The license type is not valid (code 10).";
            case 11:
                return "The license is for another version (code 11).";
            case 12:
                return "The license is not valid yet (code 12).";
            case 17:
                return "No license was given, or it is too short to be a license (code 17).";
            case 18:
                return "The license is empty (code 18).";
            case 20:
                return "The license is for another machine (code 20).";
            case CodecMissing:
                return "The license cannot be checked: the license codec is not part of this build (code 100).";
            default:
                return "License error " + status + ".";
        }
    }

    private static int Check(byte[] licence) {
        try {
            return ibo11aq.a(licence, null, 0);
        }
        catch (NotSupportedException) {
            return CodecMissing;
        }
    }

    private static string Describe(Type type, int status) {
        string name = type == null ? "this component" : type.FullName;
        return "No valid runtime license for " + name + ": " + a(status);
    }
}
}
