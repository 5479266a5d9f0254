namespace Valdalix.IO.Files
{
    using System;
    using System.IO;
    using System.Security.Principal;

    /// <summary>
    /// Create, delete and check for lock files
    /// </summary>
    public class LockFile
    {
        /// <summary>
        /// Create a lock file - will add user if a lockfile already exists
        /// </summary>
        /// <param name="path">Path to lock - note that .locked will be added at the end</param>
        public void CreateLockFile(string path)
        {
            // The lock file sits beside the locked file; each CreateLockFile call appends one line
            // with the current user, so repeated calls add duplicate lines.
            path += ".locked";
            string user = WindowsIdentity.GetCurrent().Name;
            File.AppendAllText(path, user + Environment.NewLine);
        }

        /// <summary>
        /// Delete a lock file - will remove user if other users have locks - will be deleted when noone has locks.
        /// </summary>
        /// <param name="path">Path to lock (.locked will automatically be added!)</param>
        public void DeleteLockFile(string path)
        {
            path += ".locked";
            // Throws if no lock file exists for the path.
            var LockedBy = File.ReadAllLines(path);

            // With a single line of the current user the file is deleted; another user's single
            // line stays.
            if (LockedBy.Length == 1 && LockedBy[0] == WindowsIdentity.GetCurrent().Name) File.Delete(path);
            else
            {
                string user = WindowsIdentity.GetCurrent().Name;

                for (int i = 0; i < LockedBy.Length; i++)
                {

                    // Every line matching the current user is removed, including duplicates; other
                    // users' lines stay.
                    if (LockedBy[i] == user) LockedBy[i] = null;
                }

                // Overwrites the lock file; if every line was removed it is deleted.
                using (StreamWriter writer = new StreamWriter(path))
                {
                    foreach (string line in LockedBy)
                    {
                        if (!String.IsNullOrWhiteSpace(line)) writer.WriteLine(line);
                    }
                    writer.Close();
                }
                if (Array.TrueForAll(LockedBy, String.IsNullOrWhiteSpace)) File.Delete(path);

            }
        }

        /// <summary>
        /// Check if a file is locked
        /// </summary>
        /// <param name="path">Path to the file to check (.locked will be added)</param>
        /// <returns>Usernames, user0, user1, user2 etc. returns null</returns>
        public string CheckForLockFile(string path)
        {
            path += ".locked";
            if (!File.Exists(path)) return null;
            StreamReader sr = new StreamReader(path);
            string value = sr.ReadToEnd();
            sr.Close();
            return value;
        }
    }
}
