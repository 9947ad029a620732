/*
 * Keeps submission items that failed to send as encrypted JSON files on disk, with one folder per
 * employer, so they can be read back and retried later. CacheItems filters the items, removes
 * expired files for the first item's employer, then writes one Cache file per model type.
 * GetCaches reads those files back, and DeleteCache, DeleteFilesForEmployer and
 * RemoveChildItemsForEmployee remove them. Files are found by a name prefix of employer ID and
 * model type name, which is the start of every name Cache<T>.Filename builds. Most steps catch and
 * discard their own exceptions, so callers see no error, only missing or partial results.
 */
using Brarozo.Payroll.Components.PublisherCore;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;

namespace Brarozo.Payroll.Components.EVC.Models
{
    public static class CacheUtility
    {
        /// <summary>
        /// This is a relative path, so it is resolved against the process's current directory each
        /// time it is used.
        /// </summary>
        private static readonly string _subFolder = "EVC_Submissions";
        /// <summary>
        /// The employer ID is used as given. Cache lowercases it, but callers of GetFiles and
        /// DeleteFilesForEmployer pass their own casing.
        /// </summary>
        private static string EmployerFolder(string employerId) => System.IO.Path.Combine(_subFolder, employerId);

        /// <summary>
        /// The test is strictly greater than 400, so 400 itself is excluded. For example, 401, 404
        /// and 500 give true, while 200, 400 and 422 give false.
        /// </summary>
        public static bool StatusRequiresCaching(HttpStatusCode statusCode) => statusCode > HttpStatusCode.BadRequest && statusCode != (HttpStatusCode)422; // UnprocessableEntity

        public static void CacheItems(IEnumerable<ISubmissionItem> items, string encryptionKey)
        {
            // If items is null, this gives null and the check below returns early.
            IEnumerable<ISubmissionItem> cachableItems = items?.Where(it => it.CanBeCached());

            if (!(cachableItems?.Any() ?? false)) return;

            try
            {
                // Cleanup covers only the first cacheable item's employer. If that item is not an
                // ICacheableItem, the cast throws, cleanup is skipped and saving still runs.
                DeleteExpiredCachedFiles(((ICacheableItem)cachableItems.First()).EmployerId, encryptionKey);
            }
            catch
            {
            }

            SaveFailSubmissions(cachableItems, encryptionKey);
        }

        public static List<Cache<T>> GetCaches<T>(string employerId, string encryptionKey) where T : ICacheableItem
        {
            try
            {
                // Files are matched on typeof(T).Name, so T must be the concrete model type, such
                // as EVCEmployee, whose name Cache wrote into the filename.
                var files = GetFiles(employerId, typeof(T).Name);
                // A file that cannot be read gives a null entry, so the list can hold nulls. A
                // missing employer folder gives an empty list.
                return files?.Select(f => ReadCacheFromFile<T>(f, encryptionKey)).ToList();
            }
            catch (Exception)
            {
                return new List<Cache<T>>();
            }
        }

        private static void SaveFailSubmissions(IEnumerable<ISubmissionItem> items, string encryptionKey)
        {
            try
            {
                // Each model type is saved as its own Cache and so in its own file.
                SaveFailedSubmissions(items.GetItemsToCache<EVCEmployee>(), encryptionKey);
                SaveFailedSubmissions(items.GetItemsToCache<EVCEmployeePayPeriod>(), encryptionKey);
                SaveFailedSubmissions(items.GetItemsToCache<EVCEmployeeYearToDate>(), encryptionKey);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Keeps only unsent PUT items of type T that allow caching. Items of other types are
        /// dropped by OfType.
        /// </summary>
        private static IEnumerable<ICacheableItem> GetItemsToCache<T>(this IEnumerable<ISubmissionItem> items) where T : ISubmissionItem
            => items?.OfType<T>().Where(it => !it.IsSent && it.RestMethod == RestMethod.Put && it.CanBeCached()).Cast<ICacheableItem>();

        private static void SaveFailedSubmissions<T>(IEnumerable<T> items, string encryptionKey) where T : ICacheableItem
        {
            try
            {
                // Items without an employer ID are left out, because Cache lowercases the first
                // item's ID and builds the folder and filename from it.
                var itemsWithEmployer = items?.Where(it => it.EmployerId.IsSupplied());

                if (!(itemsWithEmployer?.Any() ?? false)) return;

                // All remaining items go into one file under the first item's employer, whatever
                // employer IDs the other items carry.
                SaveToFile(new Cache<T>(itemsWithEmployer), encryptionKey);
            }
            catch
            {
            }
        }

        public static void SaveToFile<T>(Cache<T> submissionCache, string encryptionKey) where T : ICacheableItem
        {
            try
            {
                string employerFolder = EmployerFolder(submissionCache.EmployerId);

                if (!Directory.Exists(employerFolder))
                    Directory.CreateDirectory(employerFolder);

                // The filename stamps CreatedDateTime to the second. Two caches of the same
                // employer and type made in the same second share a path, and the later write
                // replaces the earlier one. The text is encrypted with the key, and the same key
                // is needed by ReadCacheFromFile.
                File.WriteAllText(Path.Combine(employerFolder, submissionCache.Filename), submissionCache.ToJson().EncryptString(encryptionKey));


            }
            catch
            {
            }
        }

        public static void DeleteFilesForEmployer(string employerId)
        {
            try
            {
                // The recursive delete removes every cache file of the employer. A missing folder
                // throws, and that exception is ignored.
                Directory.Delete(EmployerFolder(employerId), true);
            }
            catch
            {
            }
        }

        public static void DeleteCache<T>(Cache<T> cache, bool deleteFolderIfEmpty = true) where T : ICacheableItem
        {
            try
            {
                string folder = EmployerFolder(cache.EmployerId);

                File.Delete(Path.Combine(folder, cache.Filename));

                // The non-recursive Directory.Delete runs only once the folder has no files left.
                if (deleteFolderIfEmpty && (Directory.GetFiles(folder)?.Length == 0))
                    Directory.Delete(folder);
            }
            catch
            {
            }
        }

        private static List<FileInfo> GetFiles(string employerId, string modelType = null)
        {
            try
            {
                // For example, employer "ABC" with type "EVCEmployee" gives the prefix
                // "ABC_EVCEmployee_". The trailing underscore stops it from matching
                // "abc_EVCEmployeePayPeriod_..." files. With no type, the prefix is the employer
                // ID alone and matches every type.
                string prefix = employerId + (modelType.IsSupplied() ? "_" + modelType + "_" : "");

                var folderInfo = new DirectoryInfo(EmployerFolder(employerId));
                if (!folderInfo.Exists) return new List<FileInfo>();

                // Matching ignores case, so lowercased filenames still match an employer ID in any
                // casing. Subfolders are searched too.
                return folderInfo?.GetFiles("*", SearchOption.AllDirectories)?.Where(
                                f => f.Name.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) &&
                                     f.Name.EndsWith(".json", StringComparison.OrdinalIgnoreCase))?.ToList()
                        ?? new List<FileInfo>();
            }
            catch (Exception)
            {
                return new List<FileInfo>();
            }
        }

        #region Cleanup
        private static void DeleteExpiredCachedFiles(string employerId, string encryptionKey)
        {
            if (employerId == null) return;

            // Runs cleanup for the same three model types that SaveFailSubmissions writes.
            DeleteExpiredCachedFiles<EVCEmployee>(employerId, encryptionKey);
            DeleteExpiredCachedFiles<EVCEmployeePayPeriod>(employerId, encryptionKey);
            DeleteExpiredCachedFiles<EVCEmployeeYearToDate>(employerId, encryptionKey);
        }



        private static void DeleteExpiredCachedFiles<T>(string employerId, string encryptionKey) where T : ICacheableItem
        {
            try
            {
                if (employerId == null) return;

                var files = GetFiles(employerId, typeof(T).Name);

                foreach (var file in files)
                {
                    var cache = ReadCacheFromFile<T>(file, encryptionKey);

                    // A file that cannot be read or decrypted gives a null cache and is deleted
                    // along with the expired ones.
                    if (cache == null || cache.HasExpired)
                        File.Delete(file.FullName);
                }
            }
            catch
            {
            }
        }
        #endregion

        private static Cache<T> ReadCacheFromFile<T>(FileInfo file, string encryptionKey) where T : ICacheableItem
        {
            try
            {
                // Any failure while reading, decrypting or parsing gives null instead of an
                // exception.
                return JsonConvert.DeserializeObject<Cache<T>>(File.ReadAllText(file.FullName).DecryptString(encryptionKey));
            }
            catch (Exception)
            {
                return null;
            }
        }

        #region Clear items
        public static void RemoveChildItemsForEmployee(EVCEmployee employee, string encryptionKey)
        {
            try
            {
                // Runs first. Any of the employer's files that are expired or unreadable are then
                // deleted by the cleanup below.
                RemoveChildItems(employee, encryptionKey);

                // clean up
                DeleteExpiredCachedFiles(employee.EmployerId, encryptionKey);
            }
            catch
            {
            }
        }

        private static void RemoveChildItems(EVCEmployee employee, string encryptionKey)
        {
            RemoveChildItems<EVCEmployee>(employee, encryptionKey);
            RemoveChildItems<EVCEmployeePayPeriod>(employee, encryptionKey);
            RemoveChildItems<EVCEmployeeYearToDate>(employee, encryptionKey);
        }

        /// <summary>
        /// ICacheChildItem supplies the EmployeeId used to pick which items to remove.
        /// </summary>
        private static void RemoveChildItems<T>(EVCEmployee employee, string encryptionKey) where T : ICacheChildItem, ICacheableItem
        {
            try
            {
                if (employee == null) return;

                var files = GetFiles(employee.EmployerId, typeof(T).Name);

                foreach (var file in files)
                {
                    var cache = ReadCacheFromFile<T>(file, encryptionKey);

                    if (cache != null)
                    {
                        var items = cache.Items.OfType<T>().ToList();
                        // For example, a file of three items with one belonging to this employee
                        // keeps two and is rewritten. If all three belong to the employee, the
                        // file is deleted. If none do, the file is left untouched.
                        items.RemoveAll(e => e.EmployeeId == employee.EmployeeId);

                        if (!items.Any())
                        {
                            File.Delete(file.FullName);
                        }
                        else if (cache.Items.Count() != items.Count)
                        {
                            cache.Items = items.Cast<T>().ToList();
                            // Filename is rebuilt from the deserialized CreatedDateTime, so this
                            // rewrite replaces the same file and keeps its age and attempt count.
                            SaveToFile(cache, encryptionKey);
                        }
                    }
                }
            }
            catch
            {
            }
        }
        #endregion
    }

    /// <summary>
    /// One batch of cached items for a single employer and model type, serialized whole into one
    /// file. Its fields decide both the filename and when the batch expires.
    /// </summary>
    public class Cache<T> where T : ICacheableItem
    {
        /// <summary>
        /// HasExpired uses these as limits: three attempts and three months.
        /// </summary>
        private static readonly int _maxAttempts = 3;
        private static readonly int _maxAgeInMonths = 3;

        public string EmployerId { get; set; }
        public int PreviousAttempts { get; set; }
        public string ModelType { get; set; }
        public DateTime CreatedDateTime { get; set; }
        public IEnumerable<T> Items { get; set; }

        /// <summary>
        /// Lowercased employer, model type, then the time as yyyy-MM-ddTHH-mm-ss and ".json". The
        /// hyphens stand in for colons, which Windows filenames do not allow. A null EmployerId
        /// makes ToLower throw.
        /// </summary>
        public string Filename 
            => EmployerId.ToLower() + "_" + ModelType + "_" + CreatedDateTime.ToString("yyyy-MM-ddTHH-mm-ss") + ".json";

        /// <summary>
        /// Expired once PreviousAttempts reaches 3, once CreatedDateTime plus three months falls
        /// before today's midnight, or when Items is null or empty. For example, a batch created at
        /// noon on a given day is still live on that same day three months later and expired from
        /// the day after.
        /// </summary>
        public bool HasExpired 
            => !(
                    PreviousAttempts < _maxAttempts &&
                    CreatedDateTime.AddMonths(_maxAgeInMonths) >= DateTime.Today &&
                    (Items?.Any() ?? false)
                 );

        /// <summary>
        /// Employer and model type come from the first item only, and an empty sequence leaves both
        /// null. ModelType is the runtime type name, not T, so a Cache&lt;ICacheableItem&gt; still
        /// gets names like EVCEmployee. Items keeps the sequence it was given rather than copying
        /// it.
        /// </summary>
        public Cache (IEnumerable<T> cachedItems)
        {
            var item = cachedItems.FirstOrDefault();

            EmployerId = item != null ? item.EmployerId.ToLower() : null;
            ModelType = item != null ? item.GetType().Name : null;
            // Local time, which is also the time the filename stamps.
            CreatedDateTime = DateTime.Now;
            Items = cachedItems;
        }

        /// <summary>
        /// Json.NET uses this parameterless constructor when ReadCacheFromFile deserializes a file.
        /// </summary>
        public Cache() { }
    }
}
