/*
 * Pairs a file name with a value; the public fields and parameterless constructor let
 * XmlSerializer write and read it.
 */
namespace SelbeBex.BigData.Common
{
    public class PObject
    {
        public string fileName;

        public object value;

        public PObject()
        {
        }

        public PObject(string fileName, object value)
        {
            this.fileName = fileName;
            this.value = value;
        }
    }
}
