using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Setup;

namespace RALNEZO
{
    public class Resolver
    {
        /// <summary>
        /// Built when the type is first used. If the Public Documents lookup fails, that exception
        /// surfaces as a TypeInitializationException.
        /// </summary>
        private static readonly List<string> AllUsersFolders =
            new List<string>
                {
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\Adobe",
                    PublicDocumentFolder()
                };

        private static string PublicDocumentFolder()
        {
            return GetKnownFolderPath() + @"\Adobe";
        }

        #region Env-Windows-folders
        private static string GetKnownFolderPath()
        {
            // The FOLDERID_PublicDocuments known-folder id.
            const string publicDocumentsId = "ED4824AF-DCE4-45A8-81E2-FC7965083634";
            return SHGetKnownFolderPath(new Guid(publicDocumentsId));
        }

        /// <summary>
        /// Retrieves the full path of a known folder identified by the folder's <see cref="Guid"/>.
        /// </summary>
        /// <param name="folderId">The <see cref="Guid"/> of the folder for which to retrieve the path.</param>
        /// <returns>A <see cref="string"/> that contains the path.</returns>
        private static string SHGetKnownFolderPath(Guid folderId)
        {
            var pszPath = IntPtr.Zero;
            try
            {
                var hr = SHGetKnownFolderPath(folderId, 0, IntPtr.Zero, out pszPath);
                // Any non-negative HRESULT counts as success. The shell allocates the string, so
                // it must be freed with CoTaskMem.
                if (hr >= 0)
                    return Marshal.PtrToStringAuto(pszPath);
                throw Marshal.GetExceptionForHR(hr);
            }
            finally
            {
                if (pszPath != IntPtr.Zero)
                    Marshal.FreeCoTaskMem(pszPath);
            }
        }
        /// <summary>
        /// Retrieves the full path of a known folder identified by the folder's <see cref="Guid"/>.
        /// </summary>
        /// <param name="rfid">Application Defined guid. Use FOLDERID_Public</param>
        /// <param name="dwFlags">
        /// Flags that specify special retrieval options.
        /// This value can be 0; otherwise, one or more of the <see langword="KnownFolderFlag"/> values.
        /// </param>
        /// <param name="hToken">
        /// An access token that represents a particular user. 
        /// If this parameter is <see langword="null"/>, which is the most common usage, the function requests the known folder for the current user.
        /// Assigning a value of "-1" indicates the Default User. The default user profile is duplicated when any new user account is created. 
        /// Note that access to the Default User folders requires administrator privileges.
        /// </param>
        /// <param name="ppszPath">When this method returns, contains the address of a <see cref="string"/> that identifies a buffer.</param>
        [DllImport("shell32.dll")]
        private static extern int SHGetKnownFolderPath([MarshalAs(UnmanagedType.LPStruct)] Guid rfid, uint dwFlags, IntPtr hToken, out IntPtr ppszPath);

        #endregion


        /// <summary>
        /// Returns the four fixed per-user Flash paths, whether they exist or not, plus every
        /// #SharedObjects folder found under the all-users Adobe folders.
        /// </summary>
        public static List<string> GetCookiesFolders()
        {
            var sharedObjectsFolders = new List<string>();
            var cookiesFolders = new List<string> {
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Macromedia\Flash_Player\#SharedObjects",
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Adobe\Flash_Player\#SharedObjects",
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\Macromedia\Flash_Player\#SharedObjects",
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\Adobe\Flash_Player\#SharedObjects",
            };
            sharedObjectsFolders.Clear();
            try
            {
                foreach (var folder in AllUsersFolders)
                {
                    if (Directory.Exists(folder))
                    {
                        // Replaced for each folder. Results persist only through cookiesFolders.
                        sharedObjectsFolders = GetSubDirs(folder);
                        if (sharedObjectsFolders != null)
                        {
                            foreach (var sharedObjectsFolder in sharedObjectsFolders)
                            {
                                try
                                {
                                    if (sharedObjectsFolder != null)
                                        cookiesFolders.Add(sharedObjectsFolder);
                                }
                                catch (Exception e)
                                {
                                    Logger.WriteErrorLog("GetCookiesFolders inner Try error, inner systemFolder: " + e.Message);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // An error in one all-users folder, for example an access-denied subdirectory
                // during the recursive search, stops the search of the folders after it. Paths
                // added before the error are still returned.
                Logger.WriteErrorLog("GetCookiesFolders outer Try error, systemFolders: " + e.Message);
            }
            return cookiesFolders;
        }

        private static List<string> GetSubDirs(string dir)
        {
            var subDirs = new List<string>();
            // The search matches the exact folder name at any depth and throws if any subdirectory
            // cannot be read.
            foreach (var subDir in Directory.GetDirectories(dir, "#SharedObjects", SearchOption.AllDirectories))
            {
                if (subDir != null)
                    subDirs.Add(subDir);
            }
            return subDirs;
        }
        
    }
}
