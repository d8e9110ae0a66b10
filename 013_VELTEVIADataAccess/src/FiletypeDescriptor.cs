/*
 * Immutable pair of a file wildcard pattern and its description, set once in the constructor and
 * only read afterwards; used to list the file types that can be loaded or saved.
 */
namespace VELTEVIA.DataAccess
{
    public class FiletypeDescriptor
    {
        private string wildcards;
        public string Wildcards
        {
            get { return wildcards; }
        }
        private string description;
        public string Description
        {
            get { return description; }
        }

        public FiletypeDescriptor(string wildcards, string description)
        {
            this.wildcards = wildcards;
            this.description = description;
        }
    }
}
