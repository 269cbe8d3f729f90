/*
 * Loads every definition element under the root of an XML file into a dictionary keyed by
 * definition name, for the engine to fetch by name.
 */
using System.Collections.Generic;
using System.Xml;

namespace TransferEng
{
    class XMLDescriptorMgr
    {
        Dictionary<string, XMLDescriptor> m_dictXMLDescriptor = new Dictionary<string, XMLDescriptor>();

        /// <summary>
        /// Throws KeyNotFoundException when no definition has this name. The lookup is
        /// case-sensitive.
        /// </summary>
        public XMLDescriptor GetDefinition(string sName)
        {
            return (m_dictXMLDescriptor[sName]);
        }

        public void LoadXMLDescriptors(string sXmlFile)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the file are not fetched.
            doc.XmlResolver = null;
            doc.Load(sXmlFile);

            XmlElement root = doc.DocumentElement;
            foreach (XmlNode cNode in root.ChildNodes)
            {
                if (cNode.NodeType == XmlNodeType.Element)
                {
                    if (cNode.Name.ToLower().Equals("definition"))
                    {
                        XMLDescriptor desc = new XMLDescriptor();
                        desc.Load(cNode);
                        // Dictionary.Add throws on a second definition with the same name.
                        m_dictXMLDescriptor.Add(desc.Name, desc);
                    }
                }
            }
        }


    }
}
