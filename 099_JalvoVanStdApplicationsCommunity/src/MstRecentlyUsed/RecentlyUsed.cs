/*
 * Keeps a per-user list of five recently used entries in INI files. There is one file per
 * community, under a folder set through SetRecentFilePath. Each file has a section per user id,
 * with keys "1" to "5" holding the entries, most recent first. AddRecentlyUsed and GetRecentlyUsed
 * both return early with error "1" until that folder is set. Both steer the one shared IniFile
 * object by assigning Path, Section and Key in turn before each Value read or write, so the order
 * of those assignments matters. GetRecentlyUsed creates a missing file and seeds a missing user
 * with "0:0" placeholders, and AddRecentlyUsed puts an entry at the top.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
using System.Runtime.CompilerServices;
using JalvoVan.Std.Interop.Microsoft.scrrun;

namespace JalvoVan.Std.Applications.CommunityWorkspace.MstRecentlyUsed
{
    public class RecentlyUsed
    {

        /// <summary>
        /// Shared cursor into the INI data; every Value read or write acts on whatever Path,
        /// Section and Key were last assigned here.
        /// </summary>
        private IniFile clsIniFile;
        /// <summary>
        /// Folder holding the per-community INI files; while empty or unset, the class is not
        /// ready.
        /// </summary>
        private string strRecentFilePath;
        public RecentlyUsed()
        {
            clsIniFile = new IniFile();
        }

        /// <summary>
        /// True only when a folder has been given; Strings.Len counts a null string as length zero,
        /// so an unset path also counts as not ready.
        /// </summary>
        private bool ClassIsReady()
        {
            bool isReady = true;
            if (Strings.Len(strRecentFilePath) == 0)
            {
                isReady = false;
            }
            return isReady;
        }

        /// <summary>
        /// Write-only; must be set before AddRecentlyUsed or GetRecentlyUsed, which otherwise stop
        /// with error number "1".
        /// </summary>
        public string SetRecentFilePath
        {
            set
            {
                strRecentFilePath = value;
            }
        }

        public bool DeleteCommunity(int lngCommunityId)
        {
            return false;
        }

        public bool DeleteUser(int lngUserId)
        {
            return false;
        }

        public bool AddRecentlyUsed(int p_lngCommunityId, int p_lngUserId, string p_strRecentData, string p_strErrNumber, string p_strErrDescription)
        {
            bool duplicateFound = false;
            ProjectData.ClearProjectError();
            try
            {
                if (!ClassIsReady())
                {
                    p_strErrNumber = "1";
                    p_strErrDescription = "Class Is Not Ready";
                    return false;
                }
                // The community id picks the file and the user id picks the section, e.g.
                // community 7 and user 42 give file 7.ini inside the folder, section [42].
                clsIniFile.Path = strRecentFilePath + "\\" + Conversions.ToString(p_lngCommunityId) + ".ini";
                clsIniFile.Section = Conversions.ToString(p_lngUserId);
                // Read the five current entries, keys "1" to "5", into slots 0 to 4.
                object oldValues = new object[5];
                checked
                {
                    for (short index = (short)Information.LBound((Array)oldValues, 1); index <= (short)Information.UBound((Array)oldValues, 1); index = (short)unchecked(index + 1))
                    {
                        clsIniFile.Key = Conversions.ToString((short)(index + 1));
                        NewLateBinding.LateIndexSet(oldValues, new object[2] { index, clsIniFile.Value }, null);
                    }
                    object newValues = new object[5];
                    // The new entry always takes the top slot, and the loop below fills slots 1 to
                    // 4 from the old list.
                    NewLateBinding.LateIndexSet(newValues, new object[2] { 0, p_strRecentData }, null);
                    // Until a stored copy of the new entry is met, each old entry moves down one
                    // slot. From the match on, old entries keep their slots, so the old copy
                    // disappears. For old A,B,C,D,E and new C, A goes to slot 1, B to slot 2, C
                    // matches and D, E stay, giving C,A,B,D,E. With new X and no match the result
                    // is X,A,B,C,D.
                    for (short index = (short)Information.LBound((Array)newValues, 1); index <= (short)Information.UBound((Array)newValues, 1); index = (short)unchecked(index + 1))
                    {
                        // Late-bound equality with binary text comparison, so case differences
                        // count as different entries.
                        if (Operators.ConditionalCompareObjectEqual(NewLateBinding.LateIndexGet(oldValues, new object[1] { index }, null), p_strRecentData, false))
                        {
                            duplicateFound = true;
                        }
                        else if (duplicateFound)
                        {
                            NewLateBinding.LateIndexSet(newValues, new object[2]
                            {
                index,
                RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(oldValues, new object[1] { index }, null))
                            }, null);
                        }
                        else if (index != Information.UBound((Array)newValues, 1))
                        {
                            // Skipped for the last slot because index + 1 would run past the
                            // array; this is where the oldest entry falls off when there is no
                            // duplicate.
                            NewLateBinding.LateIndexSet(newValues, new object[2]
                            {
                index + 1,
                RuntimeHelpers.GetObjectValue(NewLateBinding.LateIndexGet(oldValues, new object[1] { index }, null))
                            }, null);
                        }
                    }
                    // Write all five slots back over keys "1" to "5", replacing the previous list.
                    for (short index = (short)Information.LBound((Array)newValues, 1); index <= (short)Information.UBound((Array)newValues, 1); index = (short)unchecked(index + 1))
                    {
                        clsIniFile.Key = Conversions.ToString((short)(index + 1));
                        object[] objArray = (object[])newValues;
                        int index2 = index;
                        clsIniFile.Value = Conversions.ToString(NewLateBinding.LateIndexGet(objArray, new object[1] { index2 }, null));
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any exception is copied out through the VB Err object's number and description,
                // and the method returns false.
                ProjectData.SetProjectError(ex);
                p_strErrNumber = Conversions.ToString(Information.Err().Number);
                p_strErrDescription = Information.Err().Description;
                ProjectData.ClearProjectError();
                return false;
            }
        }

        public object GetRecentlyUsed(int p_lngCommunityId, int p_lngUserId, string p_strErrNumber, string p_strErrDescription)
        {
            int lngLastUserId = default;
            string[] udtResult = null;
            ProjectData.ClearProjectError();
            bool fileExists, userSectionFound;
            try
            {
                if (!ClassIsReady())
                {
                    p_strErrNumber = "1";
                    p_strErrDescription = "Class Is Not Ready";
                    return null;
                }
                // Uses the Scripting runtime FileSystemObject to create an empty ASCII file for a
                // community seen for the first time, so the section enumeration below has a file
                // to read.
                JalvoVan.Std.Interop.Microsoft.scrrun.FileSystemObject objFso = new JalvoVan.Std.Interop.Microsoft.scrrun.FileSystemObjectClass();
                fileExists = objFso.FileExists(strRecentFilePath + "\\" + Conversions.ToString(p_lngCommunityId) + ".ini");
                JalvoVan.Std.Interop.Microsoft.scrrun.TextStream objTextStream;
                if (!fileExists)
                {
                    objTextStream = objFso.CreateTextFile(strRecentFilePath + "\\" + Conversions.ToString(p_lngCommunityId) + ".ini", true, false);
                    objTextStream.Close();
                    objTextStream = null;
                }
                clsIniFile.Path = strRecentFilePath + "\\" + Conversions.ToString(p_lngCommunityId) + ".ini";
                clsIniFile.Section = Conversions.ToString(p_lngUserId);
                // Fills udtResult with section names, and lngLastUserId with the value the loop
                // below uses as their count.
                clsIniFile.EnumerateAllSections(ref udtResult, ref lngLastUserId);
                userSectionFound = false;
                checked
                {
                    if (udtResult != null)
                    {
                        int loopTo = lngLastUserId - 1;
                        for (int index = 0; index <= loopTo; index = index + 1)
                        {
                            // Section names are converted to integers, so a non-numeric section
                            // name raises an exception and the method returns null through the
                            // catch.
                            if (p_lngUserId == Conversions.ToInteger(udtResult[index]))
                            {
                                userSectionFound = true;
                                break;
                            }
                        }
                    }
                    // A user without a section gets five "0:0" placeholder entries, so each of the
                    // five keys read below has a value.
                    if (!userSectionFound)
                    {
                        clsIniFile.Section = Conversions.ToString(p_lngUserId);
                        clsIniFile.Key = "1";
                        clsIniFile.Value = "0:0";
                        clsIniFile.Key = "2";
                        clsIniFile.Value = "0:0";
                        clsIniFile.Key = "3";
                        clsIniFile.Value = "0:0";
                        clsIniFile.Key = "4";
                        clsIniFile.Value = "0:0";
                        clsIniFile.Key = "5";
                        clsIniFile.Value = "0:0";
                    }
                    // Builds a Scripting Dictionary mapping keys "1" to "5" to the stored entries;
                    // each value is also written back to its own key after being added.
                    Dictionary objDictionaryRecords = new JalvoVan.Std.Interop.Microsoft.scrrun.DictionaryClass();
                    clsIniFile.Section = Conversions.ToString(p_lngUserId);
                    clsIniFile.Key = "1";
                    object objKey = "1";
                    object objValue = clsIniFile.Value;
                    objDictionaryRecords.Add(ref objKey, ref objValue);
                    clsIniFile.Value = Conversions.ToString(objValue);
                    clsIniFile.Key = "2";
                    objKey = "2";
                    objValue = clsIniFile.Value;
                    objDictionaryRecords.Add(ref objKey, ref objValue);
                    clsIniFile.Value = Conversions.ToString(objValue);
                    clsIniFile.Key = "3";
                    objKey = "3";
                    objValue = clsIniFile.Value;
                    objDictionaryRecords.Add(ref objKey, ref objValue);
                    clsIniFile.Value = Conversions.ToString(objValue);
                    clsIniFile.Key = "4";
                    objKey = "4";
                    objValue = clsIniFile.Value;
                    objDictionaryRecords.Add(ref objKey, ref objValue);
                    clsIniFile.Value = Conversions.ToString(objValue);
                    clsIniFile.Key = "5";
                    objKey = "5";
                    objValue = clsIniFile.Value;
                    objDictionaryRecords.Add(ref objKey, ref objValue);
                    clsIniFile.Value = Conversions.ToString(objValue);
                    // The success codes are assigned only on this path; the not-ready and
                    // exception paths set their own.
                    p_strErrNumber = "0";
                    p_strErrDescription = "No Error";
                    return objDictionaryRecords;
                }
            }
            catch (Exception ex)
            {
                // On any exception the Err number and description are copied out and null is
                // returned instead of a dictionary.
                ProjectData.SetProjectError(ex);
                p_strErrNumber = Conversions.ToString(Information.Err().Number);
                p_strErrDescription = Information.Err().Description;
                ProjectData.ClearProjectError();
                return null;
            }
        }
    }
}
