namespace CyraRa.Utility
{
    /// <summary>
    /// Holds a folder path and whether its subfolders are included. Both values are fixed at
    /// construction.
    /// </summary>
    public class DirectoryBean
    {
        private string path;
        private bool isChildren;

        public DirectoryBean(string path, bool subfolders)
        {
            this.path = path;
            this.isChildren = subfolders;
        }

        public string Path
        {
            get
            {
                return this.path;
            }
        }

        public bool IsChildren
        {
            get
            {
                return this.isChildren;
            }
        }
    }
}
