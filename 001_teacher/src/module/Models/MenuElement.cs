using Ionic.Zip;
using Newtonsoft.Json;
using System.IO;
using teacher.Services;
using Xamarin.Forms;

namespace teacher.module.Models
{
    /// <summary>
    /// A menu entry from the database config: folder is a document path (a file opens the page,
    /// a folder opens the library), image an entry of the database zip.
    /// </summary>
    public class MenuElement
    {
        public string name;
        public string category;
        public string folder;
        public string image;

        [JsonIgnore]
        public ImageSource getImage
        {
            get
            {
                ZipEntry ze;
                if (!string.IsNullOrEmpty(image) && DependencyService.Get<MockDataStore>().files.TryGetValue(image, out ze))
                {
                    MemoryStream stream = new MemoryStream();
                    ze.ExtractWithPassword(stream, ProjectSettings.uniKey + ProjectSettings.uniKey);
                    stream.Position = 0;
                    return ImageSource.FromStream(() => stream);
                }
                return null;
            }
        }
    }
}
