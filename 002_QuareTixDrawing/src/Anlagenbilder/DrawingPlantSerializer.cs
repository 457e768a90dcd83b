/*
 * Converts a plant between the XML returned by the resource loader and DrawingPlant objects. Load
 * adds three spacing components and then reads the components, each created by the factory from
 * its id. Each component gets its base attributes, its extra attributes and, for movable ports,
 * the stored port coordinates before InitAfterLoad runs. Connections are read afterwards, because
 * their port names are resolved through the loaded components. GetXml writes the same layout back,
 * skipping DoNotSave components, so extra attributes, port positions and intermediate points
 * survive a round trip.
 */
using System;
using System.Linq;
using System.Xml;
using QuareTix.Common;

namespace QuareTix.Drawing.Anlagenbilder
{
    public static class DrawingPlantSerializer
    {
        #region Deserialization

        public static DrawingPlant Load(string anlageId, DrawingProperties properties)
        {
            // These names are read into dedicated properties. Every other attribute of a component
            // node goes into its attribute dictionary.
            string[] componentPropsBase = new string[] {"id", "richtung", "x", "y", "name"};
            var plant = new DrawingPlant(anlageId, properties);
            plant.Components.Clear();
            plant.Connections.Clear();

            // Abstands einfügen
            plant.Components.Add("AbstandKlein",
                new Abstand(properties, properties.AbstandKlein, properties.StyleAbstandKlein)
                    {Position = new Point2D(100, 0)});
            // The spacing components sit at fixed positions under fixed keys. A drawn component
            // whose name matches one of these keys makes the later Components.Add throw
            // ArgumentException.
            plant.Components.Add("AbstandMittel",
                new Abstand(properties, properties.AbstandMittel, properties.StyleAbstandMittel)
                    {Position = new Point2D(70, 0)});
            plant.Components.Add("AbstandGross",
                new Abstand(properties, properties.AbstandGross, properties.StyleAbstandGross)
                    {Position = new Point2D(0, 0)});

            var factory = new Factory();

            var doc = properties.ResourceLoader.GetAnlage(anlageId);
            var compNodes = doc.SelectSingleNode("//components").ChildNodes;
            foreach (XmlNode xmlRow in compNodes)
            {
                // The id selects the component class through the factory, and the name becomes the
                // dictionary key. A missing id or name attribute makes the Value access throw.
                var id = xmlRow.Attributes["id"].Value;
                var comp = factory.CreateComponent(id);
                comp.Name = xmlRow.Attributes["name"].Value;
                var richtung = xmlRow.Attributes["richtung"];
                // The attribute is optional and defaults to default(Direction). GetXml omits it
                // for that value, so both sides agree. Enum.Parse needs a member name of
                // Direction.
                comp.Richtung = richtung != null ? (Direction) Enum.Parse(typeof(Direction), richtung.Value) : default(Direction);
                comp.Position = new Point2D(XmlHelper.ReadDoubleAttribute(xmlRow, "x"),
                    XmlHelper.ReadDoubleAttribute(xmlRow, "y"));

                foreach (XmlAttribute attr in xmlRow.Attributes)
                {
                    if (!componentPropsBase.Contains(attr.Name))
                    {
                        comp.AddOrUpdateAttribute(attr.Name, attr.Value);
                    }
                }

                // Stored port coordinates are applied only to components with movable ports. Each
                // port node must name an existing port, or the lookup throws. Ports without a node
                // keep the coordinates set by the component.
                var portsNode = xmlRow.SelectSingleNode("ports");
                if (comp.PortsMovable && portsNode != null)
                {
                    var ports = xmlRow.SelectSingleNode("ports").ChildNodes;
                    foreach (XmlNode portNode in ports)
                    {
                        var portname = portNode.Attributes["name"].Value;
                        var port = comp.Ports[portname];
                        port.X = XmlHelper.ReadDoubleAttribute(portNode, "x");
                        port.Y = XmlHelper.ReadDoubleAttribute(portNode, "y");
                    }
                }
                
                // Runs after the attributes and port coordinates are set, so the subclass hook and
                // resource loading see them. A duplicate name throws on Add.
                comp.InitAfterLoad(properties);
                plant.Components.Add(comp.Name, comp);
            }

            // Verbindungen einlesen
            var connNodes = doc.SelectSingleNode("//connections").ChildNodes;
            // Only the first two port nodes are read, as the start and the end. Their names are
            // resolved through GetPort, which is why all components must be loaded first.
            foreach (XmlNode xmlRow in connNodes)
            {
                DrawingConnection conn = new DrawingConnection(properties);
                plant.Connections.Add(conn);
                conn.Typ = xmlRow.Attributes["typ"].Value;
                XmlNodeList cList = xmlRow.SelectNodes("port");

                conn.Port_1 = plant.GetPort(cList[0].Attributes["name"].Value);
                conn.Port_2 = plant.GetPort(cList[1].Attributes["name"].Value);

                foreach (XmlNode pointNode in xmlRow.SelectNodes("point"))
                {
                    conn.IntermediatePoints.Add(new Point2D(XmlHelper.ReadDoubleAttribute(pointNode, "x"),
                        XmlHelper.ReadDoubleAttribute(pointNode, "y")));
                }
            }

            return plant;
        }

        #endregion

        #region Serialization

        public static XmlDocument GetXml(DrawingPlant plant)
        {
            XmlDocument doc = new XmlDocument();
            XmlNode docRoot = XmlHelper.AddNode(doc, "drawing");
            XmlHelper.AddStringAttribute(docRoot, "version", "1.0");
            var components = XmlHelper.AddNode(docRoot, "components");
            foreach (var c in plant.Components.Values)
            {
                if (c.DoNotSave)
                    continue;

                var component = XmlHelper.AddNode(components, "component");
                XmlHelper.AddStringAttribute(component, "id", c.Id);
                XmlHelper.AddStringAttribute(component, "name", c.Name);
                
                // Leaves out the default direction, matching the fallback used by Load.
                if (c.Richtung != default(Direction))
                {
                    XmlHelper.AddEnumAttribute(component, "richtung", c.Richtung);
                }
                
                XmlHelper.AddDoubleAttribute(component, "x", c.Position.X);
                XmlHelper.AddDoubleAttribute(component, "y", c.Position.Y);

                foreach (var kvp in c.GetAttributes())
                {
                    XmlHelper.AddStringAttribute(component, kvp.Key, kvp.Value);
                }

                if (c.PortsMovable)
                {
                    var portsNode = XmlHelper.AddNode(component, "ports");
                    foreach (var port in c.Ports.Values)
                    {
                        var portNode = XmlHelper.AddNode(portsNode, "port");
                        XmlHelper.AddStringAttribute(portNode, "name", port.Name);
                        XmlHelper.AddDoubleAttribute(portNode, "x", port.X);
                        XmlHelper.AddDoubleAttribute(portNode, "y", port.Y);
                    }
                }
            }

            var connections = XmlHelper.AddNode(docRoot, "connections");
            // Writes port references as FullName, the "component.port" form that GetPort parses
            // when loading.
            foreach (var parser in plant.Connections)
            {
                var connection = XmlHelper.AddNode(connections, "connection");
                XmlHelper.AddStringAttribute(connection, "typ", parser.Typ);
                var p1 = XmlHelper.AddNode(connection, "port");
                XmlHelper.AddStringAttribute(p1, "name", parser.Port_1.FullName);
                var p2 = XmlHelper.AddNode(connection, "port");
                XmlHelper.AddStringAttribute(p2, "name", parser.Port_2.FullName);
                foreach (var point in parser.IntermediatePoints)
                {
                    var pNode = XmlHelper.AddNode(connection, "point");
                    XmlHelper.AddDoubleAttribute(pNode, "x", point.X);
                    XmlHelper.AddDoubleAttribute(pNode, "y", point.Y);
                }
            }

            return doc;
        }

        #endregion
    }
}
