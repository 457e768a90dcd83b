/*
 * Upgrades a model XML document in place. Convert first appends a Preparation block of pipe
 * options under the Model child of the document element, then copies one default Entry into each
 * of Model, PlanarEarthHEXList and PlanarHEXList. It next removes a top-level directories element
 * if one exists, and last appends MurPartition and CurrentMurPartition, both set to 0. Because the
 * steps run in this order, the new children of Model appear as Preparation, Entry, MurPartition,
 * CurrentMurPartition.
 */
extern alias PV;

using System.Xml;

namespace QuareTix.GeoTSol.ModelConversion
{
    public static class ModelConvert_4_to_5
    {
        public static void Convert(XmlDocument xmlDoc)
        {
            Preparation(xmlDoc);
            AddImprovedPlanarDesigns(xmlDoc); // --> add since 5.0
            RemoveOldDirectories(xmlDoc); // --> add since 5.0
            AddMurPartitions(xmlDoc); // --> add since 5.0
        }

        private static void AddMurPartitions(XmlDocument xmlDoc)
        {
            // Only a Model element that is a direct child of the document element is found.
            XmlNode modelRoot = xmlDoc.DocumentElement.SelectSingleNode("Model");

            var subroot = xmlDoc.CreateElement("MurPartition");
            // 0.ToString() yields "0", so both counters start at zero.
            subroot.InnerText = 0.ToString();
            modelRoot.AppendChild(subroot);

            subroot = xmlDoc.CreateElement("CurrentMurPartition");
            subroot.InnerText = 0.ToString();
            modelRoot.AppendChild(subroot);
        }

        private static void RemoveOldDirectories(XmlDocument xmlDoc)
        {
            // Searched directly under the document element and removed from the parent it was found in.
            XmlNode root = xmlDoc.DocumentElement.SelectSingleNode("directories");

            // A document without a directories element is left unchanged.
            if (root == null)
                return;

            root.ParentNode.RemoveChild(root);
        }

        private static void AddImprovedPlanarDesigns(XmlDocument xmlDoc)
        {
            XmlNode modelRoot = xmlDoc.DocumentElement.SelectSingleNode("Model");
            // Model, PlanarEarthHEXList and PlanarHEXList each receive one default entry.
            XmlNode root = xmlDoc.DocumentElement.SelectSingleNode("PlanarEarthHEXList");
            XmlNode subroot = xmlDoc.DocumentElement.SelectSingleNode("PlanarHEXList");
            // The helper runs once for each target, so every list gets its own separate Entry
            // subtree instead of sharing one node.
            XmlNode fouetteList = ImprovedPlanarHEXListHelper();
            XmlNode impPlanarEarthHex = ImprovedPlanarHEXListHelper();
            XmlNode impPlanarHex = ImprovedPlanarHEXListHelper();
            foreach (XmlNode childNode in fouetteList.ChildNodes)
            {
                // ImportNode with deep set to true copies the node and all its descendants into
                // xmlDoc, so the copy can be appended there.
                XmlNode newNode = xmlDoc.ImportNode(childNode, true);
                modelRoot.AppendChild(newNode);
            }
            foreach (XmlNode childNode in impPlanarEarthHex.ChildNodes)
            {
                XmlNode newNode = xmlDoc.ImportNode(childNode, true);
                root.AppendChild(newNode);
            }
            foreach (XmlNode childNode in impPlanarHex.ChildNodes)
            {
                XmlNode newNode = xmlDoc.ImportNode(childNode, true);
                subroot.AppendChild(newNode);
            }
        }

        private static XmlNode ImprovedPlanarHEXListHelper()
        {
            dynamic root = new DynamicBuilder.Xml();

            root.Entry(DynamicBuilder.Xml.Fragment(() =>
            {
                // Every field of the default Entry holds the text "0".
                root.index("0");
                root.type("0");
                root.name("0");
                root.length("0");
                root.depth("0");
            }));

            // Callers use only the child nodes of the returned tree.
            return root.Node();
        }

        private static void Preparation(XmlDocument xmlDoc)
        {
            dynamic builder = new DynamicBuilder.Xml();

            builder.PreparationOptions(DynamicBuilder.Xml.Fragment(() =>
            {
                builder.PreparationOptionPrecastPipe("True");
                builder.PreparationOptionLVHeatProducerPipe("False");
                builder.PreparationOptionInsulatedPipe("False");
            }));

            XmlNode root = xmlDoc.CreateElement("Preparation");
            // Setting InnerXml reparses the builder output's inner markup as children of the new
            // element, so the PreparationOptions block ends up inside Preparation.
            root.InnerXml = builder.Node().InnerXml;
            xmlDoc.DocumentElement.SelectSingleNode("Model").AppendChild(root);
        }
    }
}
