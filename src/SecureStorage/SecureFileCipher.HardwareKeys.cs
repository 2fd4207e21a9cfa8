/*
 * Derives machine-bound text from Windows Management Instrumentation values. Small readers each
 * pull one property of the first instance of a management class through ReadFirstValue, and
 * ReadDeviceId and ReadDeviceIdStrict return a filtered value that is cached after the first call.
 * The Join methods concatenate raw reader values with the text of string-table entry 0x50E between
 * them. The BuildHashedKey methods instead pass each value's UTF-16 bytes through XEDoeIU7mj and
 * keep two formatted bytes per source, replacing a switched-off source with bytes taken from the
 * text built so far, so their result depends on both the flag pattern and the fixed step order.
 * SHA-256 helpers at the end hash UTF-8 text.
 */
using System;
using System.Management;
using System.Security.Cryptography;
using System.Text;

namespace SecureStorage
{
    internal sealed partial class SecureFileCipher
    {
        /// <summary>
        /// Each true flag appends one reader's value in this fixed order: Ll00bQ9lq1, Km10GsEZXt,
        /// q4m0wjMR8U, zU40BxQPKM. The flag names only switch steps on and off; the reader chosen
        /// for each step is given by the code. With all four flags false the result is an empty
        /// string.
        /// </summary>
        internal static string JoinSourceIds(bool getGUID, bool getNumNetwork, bool getMotherboardGUID, bool getCPUID)
        {
            string ret = "";

            if (getGUID)
            {
                // This first step assigns rather than appends, because ret is still empty at this
                // point.
                ret = Ll00bQ9lq1();
            }

            if (getNumNetwork)
            {
                // The joiner is added only when something came before, so the result never starts
                // with it. The test looks at the prefix, not the new value. For example, values
                // "A", "", "C", "D" give A, J, J, C, J, D, where J is the entry 0x50E text. If the
                // first value is empty, the second follows with no joiner.
                if (ret.Length > 0) ret += AppResources.StringTable.L3hoFlcqP6(0x50E);
                ret += Km10GsEZXt();
            }

            if (getMotherboardGUID)
            {
                if (ret.Length > 0) ret += AppResources.StringTable.L3hoFlcqP6(0x50E);
                ret += q4m0wjMR8U();
            }

            if (getCPUID)
            {
                if (ret.Length > 0) ret += AppResources.StringTable.L3hoFlcqP6(0x50E);
                ret += zU40BxQPKM();
            }

            return ret;
        }

        /// <summary>
        /// This uses the same joining rule as JoinSourceIds but other readers: YrS06D9H2L,
        /// pAY070rTHl and H4D0XHTl17, which all read property 946 of different classes, then
        /// Ll00bQ9lq1.
        /// </summary>
        internal static string JoinSourceIdsReordered(bool getGUID, bool getNumNetwork, bool getMotherboardGUID, bool getCPUID)
        {
            string ret = "";

            if (getGUID)
            {
                ret = YrS06D9H2L();
            }

            if (getNumNetwork)
            {
                if (ret.Length > 0) ret += AppResources.StringTable.L3hoFlcqP6(0x50E);
                ret += pAY070rTHl();
            }

            if (getMotherboardGUID)
            {
                if (ret.Length > 0) ret += AppResources.StringTable.L3hoFlcqP6(0x50E);
                ret += H4D0XHTl17();
            }

            if (getCPUID)
            {
                if (ret.Length > 0) ret += AppResources.StringTable.L3hoFlcqP6(0x50E);
                // Under getCPUID this reads class 910, property 974. That is the reader
                // JoinSourceIds uses first, under getGUID, so the same value moves from first to
                // last place.
                ret += Ll00bQ9lq1();
            }

            return ret;
        }

        /// <summary>
        /// This matches JoinSourceIdsReordered except that the fourth step takes the filtered,
        /// cached ReadDeviceId value instead of Ll00bQ9lq1.
        /// </summary>
        internal static string JoinSourceIdsWithDevice(bool getGUID, bool getNumNetwork, bool getMotherboardGUID, bool getCPUID)
        {
            string ret = "";

            if (getGUID)
            {
                ret = YrS06D9H2L();
            }

            if (getNumNetwork)
            {
                if (ret.Length > 0) ret += AppResources.StringTable.L3hoFlcqP6(0x50E);
                ret += pAY070rTHl();
            }

            if (getMotherboardGUID)
            {
                if (ret.Length > 0) ret += AppResources.StringTable.L3hoFlcqP6(0x50E);
                ret += H4D0XHTl17();
            }

            if (getCPUID)
            {
                if (ret.Length > 0) ret += AppResources.StringTable.L3hoFlcqP6(0x50E);
                ret += ReadDeviceId();
            }

            return ret;
        }

        /// <summary>
        /// Produces a short fingerprint in five steps, four switchable and one that always runs.
        /// Each step appends two bytes, each formatted with the entry 0x514 format text. Every step
        /// except the last also appends the entry 0x50E text. The XEDoeIU7mj result must hold at
        /// least 16 bytes, since index 15 is read.
        /// </summary>
        internal static string BuildHashedKey(bool getGUID, bool getNumNetwork, bool getMotherboardGUID, bool getCPUID)
        {
            string ret = "";
            // This sets a process-wide static setting, so every RSACryptoServiceProvider created
            // later in the process that does not say otherwise uses the machine key store.
            RSACryptoServiceProvider.UseMachineKeyStore = true;
#pragma warning disable 219

            if (getGUID)
            {
                // Encoding.Unicode turns the reader value into UTF-16 bytes. For example, "A"
                // becomes 41 00. An empty reader result still goes through XEDoeIU7mj, as zero
                // bytes.
                byte[] ret0 = AppResources.StringTable.XEDoeIU7mj(Encoding.Unicode.GetBytes(YrS06D9H2L()));

                // Only bytes 3 and 11 of the transformed value are kept from a switched-on source,
                // so the rest of the value affects the result only through those two positions.
                ret += ret0[3].ToString(AppResources.StringTable.L3hoFlcqP6(0x514));
                ret += ret0[11].ToString(AppResources.StringTable.L3hoFlcqP6(0x514)) + AppResources.StringTable.L3hoFlcqP6(0x50E);
            }
            else
            {
                // With getGUID false, ret starts as the entry 0x51C text with no joiner after it,
                // so the later fallback steps have a non-empty prefix to derive from.
                ret = AppResources.StringTable.L3hoFlcqP6(0x51C);
            }

            if (getNumNetwork)
            {
                byte[] ret1 = AppResources.StringTable.XEDoeIU7mj(Encoding.Unicode.GetBytes(pAY070rTHl()));
                ret += ret1[3].ToString(AppResources.StringTable.L3hoFlcqP6(0x514));
                ret += ret1[11].ToString(AppResources.StringTable.L3hoFlcqP6(0x514)) + AppResources.StringTable.L3hoFlcqP6(0x50E);
            }
            else
            {
                // A switched-off source is replaced by bytes of the transformed text built so far,
                // so this step depends on every earlier step. For example, with all flags false,
                // step two reads bytes 15 and 7 of T(E), where E is the entry 0x51C text and T is
                // XEDoeIU7mj on UTF-16 bytes.
                byte[] retX = AppResources.StringTable.XEDoeIU7mj(Encoding.Unicode.GetBytes(ret));
                ret += retX[15].ToString(AppResources.StringTable.L3hoFlcqP6(0x514));
                ret += retX[7].ToString(AppResources.StringTable.L3hoFlcqP6(0x514)) + AppResources.StringTable.L3hoFlcqP6(0x50E);
            }

            if (getMotherboardGUID)
            {
                byte[] ret2 = AppResources.StringTable.XEDoeIU7mj(Encoding.Unicode.GetBytes(H4D0XHTl17()));
                ret += ret2[3].ToString(AppResources.StringTable.L3hoFlcqP6(0x514));
                ret += ret2[11].ToString(AppResources.StringTable.L3hoFlcqP6(0x514)) + AppResources.StringTable.L3hoFlcqP6(0x50E);
            }
            else
            {
                byte[] retX = AppResources.StringTable.XEDoeIU7mj(Encoding.Unicode.GetBytes(ret));
                // The fallback index pair differs per step: 15/7, then 2/14, then 1/9. Because
                // each step reads a longer prefix, two off steps in a row still give different
                // bytes.
                ret += retX[2].ToString(AppResources.StringTable.L3hoFlcqP6(0x514));
                ret += retX[14].ToString(AppResources.StringTable.L3hoFlcqP6(0x514)) + AppResources.StringTable.L3hoFlcqP6(0x50E);
            }

            if (getCPUID)
            {
                // The fourth source here is ReadDeviceIdStrict. Its cache is kept separate from
                // ReadDeviceId's, and it skips one of ReadDeviceId's filters.
                byte[] ret3 = AppResources.StringTable.XEDoeIU7mj(Encoding.Unicode.GetBytes(ReadDeviceIdStrict()));
                ret += ret3[3].ToString(AppResources.StringTable.L3hoFlcqP6(0x514));
                ret += ret3[11].ToString(AppResources.StringTable.L3hoFlcqP6(0x514)) + AppResources.StringTable.L3hoFlcqP6(0x50E);
            }
            else
            {
                byte[] retX = AppResources.StringTable.XEDoeIU7mj(Encoding.Unicode.GetBytes(ret));
                ret += retX[1].ToString(AppResources.StringTable.L3hoFlcqP6(0x514));
                ret += retX[9].ToString(AppResources.StringTable.L3hoFlcqP6(0x514)) + AppResources.StringTable.L3hoFlcqP6(0x50E);
            }

            {
                // This closing step runs for every flag pattern. It hashes the whole text so far
                // and appends bytes 1 and 9 with no trailing joiner, so the result ends in
                // formatted bytes.
                byte[] retX = AppResources.StringTable.XEDoeIU7mj(Encoding.Unicode.GetBytes(ret));
                ret += retX[1].ToString(AppResources.StringTable.L3hoFlcqP6(0x514));
                ret += retX[9].ToString(AppResources.StringTable.L3hoFlcqP6(0x514));
            }

            return ret;
#pragma warning restore 219
        }

        /// <summary>
        /// The steps match BuildHashedKey exactly; only the fourth source differs.
        /// </summary>
        internal static string BuildHashedKeyAlt(bool getGUID, bool getNumNetwork, bool getMotherboardGUID, bool getCPUID)
        {
            string ret = "";
            RSACryptoServiceProvider.UseMachineKeyStore = true;
#pragma warning disable 219

            if (getGUID)
            {
                byte[] ret0 = AppResources.StringTable.XEDoeIU7mj(Encoding.Unicode.GetBytes(YrS06D9H2L()));

                ret += ret0[3].ToString(AppResources.StringTable.L3hoFlcqP6(0x514));
                ret += ret0[11].ToString(AppResources.StringTable.L3hoFlcqP6(0x514)) + AppResources.StringTable.L3hoFlcqP6(0x50E);
            }
            else
            {
                ret = AppResources.StringTable.L3hoFlcqP6(0x51C);
            }

            if (getNumNetwork)
            {
                byte[] ret1 = AppResources.StringTable.XEDoeIU7mj(Encoding.Unicode.GetBytes(pAY070rTHl()));
                ret += ret1[3].ToString(AppResources.StringTable.L3hoFlcqP6(0x514));
                ret += ret1[11].ToString(AppResources.StringTable.L3hoFlcqP6(0x514)) + AppResources.StringTable.L3hoFlcqP6(0x50E);
            }
            else
            {
                byte[] retX = AppResources.StringTable.XEDoeIU7mj(Encoding.Unicode.GetBytes(ret));
                ret += retX[15].ToString(AppResources.StringTable.L3hoFlcqP6(0x514));
                ret += retX[7].ToString(AppResources.StringTable.L3hoFlcqP6(0x514)) + AppResources.StringTable.L3hoFlcqP6(0x50E);
            }

            if (getMotherboardGUID)
            {
                byte[] ret2 = AppResources.StringTable.XEDoeIU7mj(Encoding.Unicode.GetBytes(H4D0XHTl17()));
                ret += ret2[3].ToString(AppResources.StringTable.L3hoFlcqP6(0x514));
                ret += ret2[11].ToString(AppResources.StringTable.L3hoFlcqP6(0x514)) + AppResources.StringTable.L3hoFlcqP6(0x50E);
            }
            else
            {
                byte[] retX = AppResources.StringTable.XEDoeIU7mj(Encoding.Unicode.GetBytes(ret));
                ret += retX[2].ToString(AppResources.StringTable.L3hoFlcqP6(0x514));
                ret += retX[14].ToString(AppResources.StringTable.L3hoFlcqP6(0x514)) + AppResources.StringTable.L3hoFlcqP6(0x50E);
            }

            if (getCPUID)
            {
                // r4N0Rgw4Gl reads the same class and property as ReadDeviceId, but from the first
                // instance only. It applies no filtering, no backslash trimming and no caching.
                byte[] ret3 = AppResources.StringTable.XEDoeIU7mj(Encoding.Unicode.GetBytes(r4N0Rgw4Gl()));
                ret += ret3[3].ToString(AppResources.StringTable.L3hoFlcqP6(0x514));
                ret += ret3[11].ToString(AppResources.StringTable.L3hoFlcqP6(0x514)) + AppResources.StringTable.L3hoFlcqP6(0x50E);
            }
            else
            {
                byte[] retX = AppResources.StringTable.XEDoeIU7mj(Encoding.Unicode.GetBytes(ret));
                ret += retX[1].ToString(AppResources.StringTable.L3hoFlcqP6(0x514));
                ret += retX[9].ToString(AppResources.StringTable.L3hoFlcqP6(0x514)) + AppResources.StringTable.L3hoFlcqP6(0x50E);
            }

            {
                byte[] retX = AppResources.StringTable.XEDoeIU7mj(Encoding.Unicode.GetBytes(ret));
                ret += retX[1].ToString(AppResources.StringTable.L3hoFlcqP6(0x514));
                ret += retX[9].ToString(AppResources.StringTable.L3hoFlcqP6(0x514));
            }

            return ret;
#pragma warning restore 219
        }

        /// <summary>
        /// The steps match BuildHashedKey, but the fourth source is a whole JoinSourceIds result.
        /// </summary>
        internal static string BuildHashedKeyWithIds(bool getGUID, bool getNumNetwork, bool getMotherboardGUID, bool getCPUID)
        {
            string ret = "";
            RSACryptoServiceProvider.UseMachineKeyStore = true;
#pragma warning disable 219
            if (getGUID)
            {
                byte[] ret0 = AppResources.StringTable.XEDoeIU7mj(Encoding.Unicode.GetBytes(YrS06D9H2L()));

                ret += ret0[3].ToString(AppResources.StringTable.L3hoFlcqP6(0x514));
                ret += ret0[11].ToString(AppResources.StringTable.L3hoFlcqP6(0x514)) + AppResources.StringTable.L3hoFlcqP6(0x50E);
            }
            else
            {
                ret = AppResources.StringTable.L3hoFlcqP6(0x51C);
            }

            if (getNumNetwork)
            {
                byte[] ret1 = AppResources.StringTable.XEDoeIU7mj(Encoding.Unicode.GetBytes(pAY070rTHl()));
                ret += ret1[3].ToString(AppResources.StringTable.L3hoFlcqP6(0x514));
                ret += ret1[11].ToString(AppResources.StringTable.L3hoFlcqP6(0x514)) + AppResources.StringTable.L3hoFlcqP6(0x50E);
            }
            else
            {
                byte[] retX = AppResources.StringTable.XEDoeIU7mj(Encoding.Unicode.GetBytes(ret));
                ret += retX[15].ToString(AppResources.StringTable.L3hoFlcqP6(0x514));
                ret += retX[7].ToString(AppResources.StringTable.L3hoFlcqP6(0x514)) + AppResources.StringTable.L3hoFlcqP6(0x50E);
            }

            if (getMotherboardGUID)
            {
                byte[] ret2 = AppResources.StringTable.XEDoeIU7mj(Encoding.Unicode.GetBytes(H4D0XHTl17()));
                ret += ret2[3].ToString(AppResources.StringTable.L3hoFlcqP6(0x514));
                ret += ret2[11].ToString(AppResources.StringTable.L3hoFlcqP6(0x514)) + AppResources.StringTable.L3hoFlcqP6(0x50E);
            }
            else
            {
                byte[] retX = AppResources.StringTable.XEDoeIU7mj(Encoding.Unicode.GetBytes(ret));
                ret += retX[2].ToString(AppResources.StringTable.L3hoFlcqP6(0x514));
                ret += retX[14].ToString(AppResources.StringTable.L3hoFlcqP6(0x514)) + AppResources.StringTable.L3hoFlcqP6(0x50E);
            }

            if (getCPUID)
            {
                // II50MRJ1uj runs JoinSourceIds with all flags true, so this source packs four
                // further WMI reads into one joined string before the transform.
                byte[] ret3 = AppResources.StringTable.XEDoeIU7mj(Encoding.Unicode.GetBytes(II50MRJ1uj()));
                ret += ret3[3].ToString(AppResources.StringTable.L3hoFlcqP6(0x514));
                ret += ret3[11].ToString(AppResources.StringTable.L3hoFlcqP6(0x514)) + AppResources.StringTable.L3hoFlcqP6(0x50E);
            }
            else
            {
                byte[] retX = AppResources.StringTable.XEDoeIU7mj(Encoding.Unicode.GetBytes(ret));
                ret += retX[1].ToString(AppResources.StringTable.L3hoFlcqP6(0x514));
                ret += retX[9].ToString(AppResources.StringTable.L3hoFlcqP6(0x514)) + AppResources.StringTable.L3hoFlcqP6(0x50E);
            }

            {
                byte[] retX = AppResources.StringTable.XEDoeIU7mj(Encoding.Unicode.GetBytes(ret));
                ret += retX[1].ToString(AppResources.StringTable.L3hoFlcqP6(0x514));
                ret += retX[9].ToString(AppResources.StringTable.L3hoFlcqP6(0x514));
            }
#pragma warning restore 219
            return ret;
        }

        /// <summary>
        /// Same steps as BuildHashedKey, with ReadDeviceId as the fourth source.
        /// </summary>
        internal static string BuildHashedKeyWithDevice(bool getGUID, bool getNumNetwork, bool getMotherboardGUID, bool getCPUID)
        {
            string ret = "";
            RSACryptoServiceProvider.UseMachineKeyStore = true;
#pragma warning disable 219

            if (getGUID)
            {
                byte[] ret0 = AppResources.StringTable.XEDoeIU7mj(Encoding.Unicode.GetBytes(YrS06D9H2L()));

                ret += ret0[3].ToString(AppResources.StringTable.L3hoFlcqP6(0x514));
                ret += ret0[11].ToString(AppResources.StringTable.L3hoFlcqP6(0x514)) + AppResources.StringTable.L3hoFlcqP6(0x50E);
            }
            else
            {
                ret = AppResources.StringTable.L3hoFlcqP6(0x51C);
            }

            if (getNumNetwork)
            {
                byte[] ret1 = AppResources.StringTable.XEDoeIU7mj(Encoding.Unicode.GetBytes(pAY070rTHl()));
                ret += ret1[3].ToString(AppResources.StringTable.L3hoFlcqP6(0x514));
                ret += ret1[11].ToString(AppResources.StringTable.L3hoFlcqP6(0x514)) + AppResources.StringTable.L3hoFlcqP6(0x50E);
            }
            else
            {
                byte[] retX = AppResources.StringTable.XEDoeIU7mj(Encoding.Unicode.GetBytes(ret));
                ret += retX[15].ToString(AppResources.StringTable.L3hoFlcqP6(0x514));
                ret += retX[7].ToString(AppResources.StringTable.L3hoFlcqP6(0x514)) + AppResources.StringTable.L3hoFlcqP6(0x50E);
            }

            if (getMotherboardGUID)
            {
                byte[] ret2 = AppResources.StringTable.XEDoeIU7mj(Encoding.Unicode.GetBytes(H4D0XHTl17()));
                ret += ret2[3].ToString(AppResources.StringTable.L3hoFlcqP6(0x514));
                ret += ret2[11].ToString(AppResources.StringTable.L3hoFlcqP6(0x514)) + AppResources.StringTable.L3hoFlcqP6(0x50E);
            }
            else
            {
                byte[] retX = AppResources.StringTable.XEDoeIU7mj(Encoding.Unicode.GetBytes(ret));
                ret += retX[2].ToString(AppResources.StringTable.L3hoFlcqP6(0x514));
                ret += retX[14].ToString(AppResources.StringTable.L3hoFlcqP6(0x514)) + AppResources.StringTable.L3hoFlcqP6(0x50E);
            }

            if (getCPUID)
            {
                // ReadDeviceId caches its value, so this step and JoinSourceIdsWithDevice see the
                // same text within one process.
                byte[] ret3 = AppResources.StringTable.XEDoeIU7mj(Encoding.Unicode.GetBytes(ReadDeviceId()));
                ret += ret3[3].ToString(AppResources.StringTable.L3hoFlcqP6(0x514));
                ret += ret3[11].ToString(AppResources.StringTable.L3hoFlcqP6(0x514)) + AppResources.StringTable.L3hoFlcqP6(0x50E);
            }
            else
            {
                byte[] retX = AppResources.StringTable.XEDoeIU7mj(Encoding.Unicode.GetBytes(ret));
                ret += retX[1].ToString(AppResources.StringTable.L3hoFlcqP6(0x514));
                ret += retX[9].ToString(AppResources.StringTable.L3hoFlcqP6(0x514)) + AppResources.StringTable.L3hoFlcqP6(0x50E);
            }

            {
                byte[] retX = AppResources.StringTable.XEDoeIU7mj(Encoding.Unicode.GetBytes(ret));
                ret += retX[1].ToString(AppResources.StringTable.L3hoFlcqP6(0x514));
                ret += retX[9].ToString(AppResources.StringTable.L3hoFlcqP6(0x514));
            }

            return ret;
#pragma warning restore 219
        }

        /// <summary>
        /// Returns the value of property 0x54C from the first instance of class 0x52A that passes
        /// every filter, keeping only the text after its last backslash. The result is cached in
        /// StoredText01.
        /// </summary>
        private static string ReadDeviceId()
        {
            if (!StoredFlag01)
            {
                // The flag is set before the query, so a failing or empty read is never retried.
                // Every later call returns the cached text, even if it is empty.
                StoredFlag01 = true;
                try
                {
                    string e = string.Empty + string.Empty;
                    ManagementClass mc = new ManagementClass(AppResources.StringTable.L3hoFlcqP6(0x52A));
                    ManagementObjectCollection moc = mc.GetInstances();
                    foreach (ManagementObject mo in moc)
                    {
                        try
                        {
                            // Once e holds a value, this test is false, so later instances are
                            // passed over. If a property read throws after e was set, the catch
                            // below keeps that value and it is returned unfiltered.
                            if (e == string.Empty && mo.Properties[AppResources.StringTable.L3hoFlcqP6(0x54C)] != null &&
                                mo.Properties[AppResources.StringTable.L3hoFlcqP6(0x54C)].Value != null)
                            {
                                e = mo.Properties[AppResources.StringTable.L3hoFlcqP6(0x54C)].Value.ToString();

                                // A value containing the entry 0x566 text is discarded, and the
                                // loop moves on to the next instance.
                                if (e.Length > 0 && e.IndexOf(AppResources.StringTable.L3hoFlcqP6(0x566)) >= 0) e = string.Empty;
                                // The entry 0x578 property is compared after ToUpper, so the entry
                                // 0x58E text matches in any letter case.
                                if (mo.Properties[AppResources.StringTable.L3hoFlcqP6(0x578)] != null &&
                                    mo.Properties[AppResources.StringTable.L3hoFlcqP6(0x578)].Value != null &&
                                    mo.Properties[AppResources.StringTable.L3hoFlcqP6(0x578)].Value.ToString().ToUpper().IndexOf(AppResources.StringTable.L3hoFlcqP6(0x58E)) >= 0) e = string.Empty;
                                if (mo.Properties[AppResources.StringTable.L3hoFlcqP6(0x5A4)] != null &&
                                    mo.Properties[AppResources.StringTable.L3hoFlcqP6(0x5A4)].Value != null)
                                {
                                    // These are exact, case-sensitive comparisons of the entry
                                    // 0x5A4 property against two fixed texts. Either match
                                    // discards the candidate.
                                    if (mo.Properties[AppResources.StringTable.L3hoFlcqP6(0x5A4)].Value.ToString() == AppResources.StringTable.L3hoFlcqP6(0x5C2)) e = string.Empty;
                                    if (mo.Properties[AppResources.StringTable.L3hoFlcqP6(0x5A4)].Value.ToString() == AppResources.StringTable.L3hoFlcqP6(0x5CC)) e = string.Empty;
                                }
                                // A candidate that survives all the filters ends the loop, so the
                                // first passing instance wins.
                                if (e.Length == 0) e = string.Empty;
                                else break;
                            }
                        }
                        catch
                        {
                        }
                    }
                    if (e == string.Empty) e = string.Empty;
                    // If every instance was rejected or none existed, the cached value is the
                    // empty string.
                    StoredText01 = e;
                    if (StoredText01.Length > 0)
                    {
                        // Only the last backslash-separated segment is kept. For example, "A\B\C"
                        // gives "C", text with no backslash stays unchanged, and a trailing
                        // backslash gives an empty string.
                        string[] as0 = StoredText01.Split(new char[] { '\\' });
                        StoredText01 = as0[as0.Length - 1];
                    }
                }
                catch
                {
                    // Any failure of the class lookup or enumeration caches an empty string.
                    // Combined with the flag set above, this makes the failure permanent for the
                    // process.
                    StoredText01 = string.Empty;
                }
            }
            return StoredText01;
        }

        /// <summary>
        /// This runs the same query and caching as ReadDeviceId, with its own fields, but without
        /// the entry 0x578 property test. It can therefore accept an instance that ReadDeviceId
        /// rejects.
        /// </summary>
        private static string ReadDeviceIdStrict()
        {
            if (!StoredFlag02)
            {
                StoredFlag02 = true;
                try
                {
                    string e = string.Empty + string.Empty;
                    ManagementClass mc = new ManagementClass(AppResources.StringTable.L3hoFlcqP6(0x52A));
                    ManagementObjectCollection moc = mc.GetInstances();
                    foreach (ManagementObject mo in moc)
                    {
                        try
                        {
                            if (e == string.Empty && mo.Properties[AppResources.StringTable.L3hoFlcqP6(0x54C)] != null &&
                                mo.Properties[AppResources.StringTable.L3hoFlcqP6(0x54C)].Value != null)
                            {
                                // Each instance is read only while e is empty, as in ReadDeviceId.
                                e = mo.Properties[AppResources.StringTable.L3hoFlcqP6(0x54C)].Value.ToString();

                                if (e.Length > 0 && e.IndexOf(AppResources.StringTable.L3hoFlcqP6(0x566)) >= 0) e = string.Empty;
                                if (mo.Properties[AppResources.StringTable.L3hoFlcqP6(0x5A4)] != null &&
                                    mo.Properties[AppResources.StringTable.L3hoFlcqP6(0x5A4)].Value != null)
                                {
                                    if (mo.Properties[AppResources.StringTable.L3hoFlcqP6(0x5A4)].Value.ToString() == AppResources.StringTable.L3hoFlcqP6(0x5C2)) e = string.Empty;
                                    if (mo.Properties[AppResources.StringTable.L3hoFlcqP6(0x5A4)].Value.ToString() == AppResources.StringTable.L3hoFlcqP6(0x5CC)) e = string.Empty;
                                }
                                if (e.Length == 0) e = string.Empty;
                                else break;
                            }
                        }
                        catch
                        {
                        }
                    }
                    if (e == string.Empty) e = string.Empty;
                    // This writes StoredText02 only, so the two device readers never share or
                    // overwrite each other's cached value.
                    StoredText02 = e;
                    if (StoredText02.Length > 0)
                    {
                        string[] as0 = StoredText02.Split(new char[] { '\\' });
                        StoredText02 = as0[as0.Length - 1];
                    }
                }
                catch
                {
                    StoredText02 = string.Empty;
                }
            }
            return StoredText02;
        }

        /// <summary>
        /// These four fields hold the static cache state of ReadDeviceId and ReadDeviceIdStrict.
        /// Each flag is true once its query has run, and each text field holds the trimmed result,
        /// or empty after a failure.
        /// </summary>
        private static bool StoredFlag01;
        private static string StoredText01;
        private static bool StoredFlag02;
        private static string StoredText02;

        /// <summary>
        /// Reads the property in entry propertyEntry of the first instance of the management
        /// class in entry classEntry, as text. Returns an empty string when there is no instance
        /// or value, or when anything throws.
        /// </summary>
        private static string ReadFirstValue(int classEntry, int propertyEntry)
        {
            try
            {
                // The loop body returns on the first instance, so at most one instance is ever
                // read.
                foreach (ManagementObject mo in new ManagementClass(AppResources.StringTable.L3hoFlcqP6(classEntry)).GetInstances())
                {
                    object value = mo.Properties[AppResources.StringTable.L3hoFlcqP6(propertyEntry)].Value;
                    // A null property value becomes the empty string rather than null, so callers
                    // can always take Length or encode the result.
                    return value == null ? string.Empty : value.ToString();
                }
            }
            catch
            {
            }
            return string.Empty;
        }

        /// <summary>
        /// Classes 910, 1260 and 1030 are each read at property 946. Class 910 is also read at
        /// properties 974 and 992, and class 1260 at 1226 and 1200.
        /// </summary>
        private static string YrS06D9H2L() { return ReadFirstValue(910, 946); }
        private static string Ll00bQ9lq1() { return ReadFirstValue(910, 974); }
        private static string pAY070rTHl() { return ReadFirstValue(1260, 946); }
        private static string Km10GsEZXt() { return ReadFirstValue(1260, 1226); }
        private static string H4D0XHTl17() { return ReadFirstValue(1030, 946); }
        private static string q4m0wjMR8U() { return ReadFirstValue(1260, 1200); }
        private static string zU40BxQPKM() { return ReadFirstValue(910, 992); }
        /// <summary>
        /// Entries 0x52A and 0x54C are the class and property that ReadDeviceId filters. Here the
        /// first instance's raw value is returned.
        /// </summary>
        private static string r4N0Rgw4Gl() { return ReadFirstValue(0x52A, 0x54C); }
        /// <summary>
        /// This always asks for all four JoinSourceIds readers, so its result holds up to three
        /// joiners.
        /// </summary>
        private static string II50MRJ1uj() { return JoinSourceIds(true, true, true, true); }

        /// <summary>
        /// The SHA-256 hash of the text's UTF-8 bytes.
        /// </summary>
        internal static byte[] ComputeSha256Hash(string text)
        {
            using (SHA256 sha = SHA256.Create())
            {
                // This encodes with UTF-8, while the key builders above use UTF-16. The same text
                // therefore gives different input bytes: "A" is one byte here and two there.
                return sha.ComputeHash(Encoding.UTF8.GetBytes(text));
            }
        }

        internal static string ComputeSha256Base64(string text)
        {
            // A 32-byte SHA-256 hash always becomes 44 Base64 characters ending in one "=" pad,
            // since 32 bytes is ten full 3-byte groups plus 2 left over.
            return Convert.ToBase64String(ComputeSha256Hash(text));
        }
    }
}
