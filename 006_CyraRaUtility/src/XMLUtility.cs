/*
 * Loads an XML file through a validating reader so that schemas referenced by relative paths can
 * be found.
 */
using System;
using System.IO;
using System.Xml;      //xml
using System.Xml.Serialization;  //xmlserializer

namespace CyraRa.Utility {

	public class XMLUtility {

		public XMLUtility() {
		}

		public static XmlDocument LoadAndValidate(string path) {
      // Assumes the schema sits in the same directory as the document.
      XmlDocument document = LoadAndValidate(path, Path.GetDirectoryName(Path.GetFullPath(path)));
      return document;
		}

    public static XmlDocument LoadAndValidate(string path, string pathToSchema) {

      string oldCurrentDirectory = Environment.CurrentDirectory;
      // The path is made absolute before the current directory changes; otherwise a relative path
      // would be resolved against the schema directory.
      path = Path.GetFullPath(path);
      // Relative schema locations are resolved against the process-wide current directory.
      Environment.CurrentDirectory = pathToSchema;

      XmlDocument document = new XmlDocument();

      try {
        using (Stream stream = File.OpenRead(path)) {
          XmlTextReader reader = new XmlTextReader(stream);
          XmlValidatingReader vreader = new XmlValidatingReader(reader);
          document.Load(vreader);
        }
      } finally {
        // Restored whether loading and validation succeed or throw.
        Environment.CurrentDirectory = oldCurrentDirectory;
      }
      return document;
    }

	}

}
