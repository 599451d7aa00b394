using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Ionic.Zip;
using Newtonsoft.Json;
using teacher.module.Models;

namespace teacher.Services
{
    /// <summary>
    /// The question databases: zips embedded in the assembly (packed from 001_teacher/database and
    /// 001_teacher/database2 at build time), each with config.json, categories.json,
    /// questions.json, pages.json, the documents, images and hints_pack.bin. Entries are read with
    /// the database password, which also reads plain entries. Registered in App and used as a
    /// singleton.
    /// </summary>
    public class MockDataStore : IDataStore
    {
        // Every embedded resource whose name starts with this is a database zip.
        const string databaseResource = "teacher.database";

        public static string appConfigURL => ProjectSettings.appConfigURL;
        public static string androidMarketURL => ProjectSettings.androidMarketURL;
        public static string iosMarketURL => ProjectSettings.iosMarketURL;

        /// <summary>
        /// The database in use; null until Load has run.
        /// </summary>
        public ConfigurationItem config;
        public List<ConfigurationItem> configList = new List<ConfigurationItem>();
        /// <summary>
        /// Every file entry of the current database's zip by its path, e.g. "images/scale.png".
        /// </summary>
        public Dictionary<string, ZipEntry> files => config.files;
        public bool isLoaded;

        public MockDataStore()
        {
        }

        public Task<IEnumerable<QuestionItem>> GetItemsAsync(bool forceRefresh = false)
        {
            return Task.FromResult<IEnumerable<QuestionItem>>(config?.items ?? new List<QuestionItem>());
        }

        /// <summary>
        /// Reads every database, in the order of their resource names; the first is the current
        /// one. It does not touch the UI, so it may run off the UI thread.
        /// </summary>
        public void Load()
        {
            var assembly = typeof(MockDataStore).Assembly;
            configList.Clear();
            foreach (var name in assembly.GetManifestResourceNames().Where(n => n.StartsWith(databaseResource)).OrderBy(n => n, StringComparer.Ordinal))
                configList.Add(LoadDatabase(name));
            config = configList[0];
        }

        ConfigurationItem LoadDatabase(string resourceName)
        {
            var data = new MemoryStream();
            using (var resource = typeof(MockDataStore).Assembly.GetManifestResourceStream(resourceName))
            {
                resource.CopyTo(data);
            }
            data.Position = 0;
            var zip = ZipFile.Read(data);

            var item = new ConfigurationItem();
            foreach (ZipEntry e in zip)
            {
                if (!e.IsDirectory)
                    item.files[e.FileName] = e;
            }

            item.cfg = ReadJson<Configuration>(item.files, "config.json");
            item.categories = ReadJson<List<QuestionCategory>>(item.files, "categories.json");
            item.items = ReadJson<QuestionPackage>(item.files, "questions.json").items;
            item.allPages = ReadJson<List<PageItem>>(item.files, "pages.json");

            // Categories are numbered within their type; a question without a short category
            // takes its category's.
            item.categories.ForEach(c => c.index = item.categories.TakeWhile(x => x != c).Count(x => x.mask == c.mask));
            item.items.ForEach(q =>
            {
                if (string.IsNullOrEmpty(q.shortCategory))
                    q.shortCategory = item.categories.FirstOrDefault(c => c.mask == q.itemType && c.name == q.category)?.shortName ?? q.category;
            });

            // Pages hang in the folder tree by their path; the tree lists folders and pages in
            // page order.
            foreach (var page in item.allPages.OrderBy(p => p.order))
            {
                page.html = ReadText(item.files, ConfigurationItem.PagePath(page));
                var brunch = item.pageRoot;
                foreach (var folder in ConfigurationItem.Split(page.path))
                {
                    var child = brunch.childs.Find(x => x.folder == folder);
                    if (child == null)
                    {
                        child = new TreeBrunch() { folder = folder };
                        brunch.childs.Add(child);
                    }
                    brunch = child;
                }
                brunch.pages.Add(page);
            }

            return item;
        }

        string ReadText(Dictionary<string, ZipEntry> files, string name)
        {
            ZipEntry ze;
            if (!files.TryGetValue(name, out ze))
                throw new FileNotFoundException("The database has no " + name);
            var stream = new MemoryStream();
            ze.ExtractWithPassword(stream, ProjectSettings.uniKey + ProjectSettings.uniKey);
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        T ReadJson<T>(Dictionary<string, ZipEntry> files, string name)
        {
            return JsonConvert.DeserializeObject<T>(ReadText(files, name));
        }

        /// <summary>
        /// The settings of a database (config.json).
        /// </summary>
        public class Configuration
        {
            public string dbInternalName;
            public string dbDescription;
            public bool showExamSelector;
            /// <summary>
            /// Path of the regulations document, e.g. "docs/regulations.html".
            /// </summary>
            public string regulations;
            public List<string> tags = new List<string>();
            public List<TypeItem> itemTypes = new List<TypeItem>();
            public List<MenuElement> menuItems = new List<MenuElement>();

            public bool HasTag(string tag)
            {
                return tags != null && tags.Contains(tag);
            }
        }

        /// <summary>
        /// A folder of documents: its own name, its subfolders and its pages.
        /// </summary>
        public class TreeBrunch
        {
            public string folder;
            public List<TreeBrunch> childs = new List<TreeBrunch>();
            public List<PageItem> pages = new List<PageItem>();
        }

        /// <summary>
        /// One loaded database.
        /// </summary>
        public class ConfigurationItem
        {
            public Configuration cfg;
            public List<QuestionItem> items = new List<QuestionItem>();
            public List<QuestionCategory> categories = new List<QuestionCategory>();
            public List<PageItem> allPages = new List<PageItem>();
            public TreeBrunch pageRoot = new TreeBrunch() { folder = "" };
            public Dictionary<string, ZipEntry> files = new Dictionary<string, ZipEntry>();

            public bool hasComments => items.Exists(x => !string.IsNullOrEmpty(x.comment));
            public bool hasImages => items.Exists(x => !string.IsNullOrEmpty(x.image));

            internal static string[] Split(string path)
            {
                return (path ?? "").Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            }

            internal static string PagePath(PageItem page)
            {
                return string.Join("/", Split(page.path).Concat(Split(page.filename)));
            }

            /// <summary>
            /// The page whose folder and file name make the path ("docs/regulations.html"), or
            /// null.
            /// </summary>
            public PageItem GetPage(string path)
            {
                var p = string.Join("/", Split(path));
                return allPages.FirstOrDefault(x => PagePath(x) == p);
            }

            /// <summary>
            /// The folder at the path ("docs/extra"); the root for an empty path; null when there
            /// is no such folder.
            /// </summary>
            public TreeBrunch GetFolder(string path)
            {
                var brunch = pageRoot;
                foreach (var folder in Split(path))
                {
                    brunch = brunch.childs.Find(x => x.folder == folder);
                    if (brunch == null)
                        return null;
                }
                return brunch;
            }

            /// <summary>
            /// The names of the types the mask covers, e.g. "Теория".
            /// </summary>
            public string ItemTypeToString(QuestionTypeMask mask)
            {
                return string.Join(", ", cfg.itemTypes.FindAll(x => (x.mask & (int)mask) != 0).ConvertAll(x => x.name));
            }

            public int GetItemTypeCategoriesCount(QuestionTypeMask mask)
            {
                return categories.Count(x => x.mask != QuestionTypeMask.None && mask.HasFlag(x.mask));
            }

            public bool ItemTypeHasMultipleCategories(QuestionTypeMask mask)
            {
                return GetItemTypeCategoriesCount(mask) > 1;
            }
        }
    }
}
