using System.IO;

namespace VALSAFEN.Tray
{
    // A category of snippets: one sub-folder of "My VALSAFEN".
    public class Category
    {
        public Category(DirectoryInfo info)
        {
            Info = info;
        }

        public DirectoryInfo Info { get; private set; }

        public string Name
        {
            get { return Info.Name; }
        }
    }
}
