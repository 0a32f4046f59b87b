/*
 * Holds a loaded XML configuration document together with the file path it came from.
 */
using System.Xml;

namespace mconfig4
{
    internal class MachineConfigDescriptor
    {
        public XmlDocument ConfigFile { get; set; }
        public string FilePath { get; set; }
    }
}
