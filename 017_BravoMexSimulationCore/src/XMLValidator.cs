/*
 * Checks a loaded simulation XmlDocument against the schema file "SimulationXML_Schema.xsd". If
 * the schema cannot be loaded or validation fails, a SimulationFrameworkWarning is built and
 * thrown only when ExceptionHandling says that type is thrown; otherwise the method just returns.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Schema;

namespace BravoMex.Simulation.Core
{
    public class XMLValidator
    {
	internal void ValidateAgainstSchema(XmlDocument xmlDoc)
	{
	    string schema = "SimulationXML_Schema.xsd";
	    try
	    {
		XmlSchemaSet schemas = new XmlSchemaSet();
		schemas.Add("", schema);
		xmlDoc.Schemas = schemas;
	    }
	    catch (Exception ex)
	    {
		SimulationFrameworkWarning swex = new SimulationFrameworkWarning("XML schema could not be found from the path \"" + schema + "\" and therefore not used for the simulation XML-file validation. The following exception was thrown: " + ex.Message + ".");
		if (ExceptionHandling.ThrowsAsException(typeof(SimulationFrameworkWarning)))
		    throw swex;
		// Validate is never reached here, so the document stays unchecked.
		return;
	    }

	    try
	    {
		// With a null handler, the first schema error is thrown as XmlSchemaValidationException.
		xmlDoc.Validate(null);
	    }
	    catch (XmlSchemaValidationException ex)
	    {
		XmlNode sourceNode = (XmlNode)ex.SourceObject;
		string message = ex.Message;
		// The failing node's name and inner XML are appended when the exception names one.
		if (sourceNode != null)
		    message = message + ". Validation error source node is \"" + sourceNode.Name + "\" with value \"" + sourceNode.InnerXml + "\".";

		SimulationFrameworkWarning swex = new SimulationFrameworkWarning("Simulation XML-file schema validation against schema \"" + schema + "\" failed, so there may be errors in the loaded XML. The following exception was thrown: " + message);
		if (ExceptionHandling.ThrowsAsException(typeof(SimulationFrameworkWarning)))
		    throw swex;
	    }
	    catch (Exception ex)
	    {
		// Any other failure is rethrown with only its message kept.
		throw new SimulationFrameworkException(ex.Message);
	    }
	}
    }
}
