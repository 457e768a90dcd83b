/*
 * Migrates an XML model document in place, from format 6 to 7 and from 7 to 8. The 6→7 step adds a
 * gradient-model element holding "Generic" under the temperature-model node. The 7→8 step first
 * appends a new FlsVariant1Model element built with a dynamic XML builder. It then adds an
 * aSimulationModel container with one serialized standard FbSpeicher entry for each source section
 * found under aSimulationVariant1Model, chosen by the FLCooling product class, and removes that
 * old element. WriteSpeicherElement builds each entry and copies the product number and name from
 * the source section into it.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using DynamicBuilder;
using QuareTix.GeoTSol.Database;

namespace QuareTix.GeoTSol.ModelConversion
{
	public static class ModelConvert_6_to_7
	{
		public static void Convert(XmlDocument xmlDoc)
		{
			// If the root has no GPParameterTemperatureModel child, root is null and AppendChild
			// throws.
			var root = xmlDoc.DocumentElement.SelectSingleNode("GPParameterTemperatureModel");
			var newEl = xmlDoc.CreateElement("GPParameterGradientModel");
			newEl.InnerText = "Generic";
			root.AppendChild(newEl);
		}
	}

	public static class ModelConvert_7_to_8
	{
		public static void Convert(XmlDocument xmlDoc)
		{
			// Variant2 runs first, so in document order FlsVariant1Model is appended to the root
			// before aSimulationModel.
			ConvertSimulationVariant2(xmlDoc);
			ConvertSimulationVariant1(xmlDoc);
		}

		private static XmlNode WriteSpeicherElement(FbSpeicher speicher, XmlNode parentNode, XmlNode storage)
		{
			var spEl = parentNode.OwnerDocument.CreateElement("aSimulationVariant1Model");
			parentNode.AppendChild(spEl);
			// serialize
			var builder = new StringBuilder();
			// Omitting the declaration and mapping the empty prefix to the empty namespace keeps
			// an XML declaration and xmlns attributes out of the serialized text.
			var xmlWriter = XmlWriter.Create(builder, new XmlWriterSettings { OmitXmlDeclaration = true });
			var ns = new XmlSerializerNamespaces();
			ns.Add("", "");
			var ser = new System.Xml.Serialization.XmlSerializer(typeof(FbSpeicher));
			ser.Serialize(xmlWriter, speicher, ns);
			var serElement = parentNode.OwnerDocument.CreateElement("SsContainer");
			spEl.AppendChild(serElement);
			// The text is parsed as a new last child of spEl; its inner XML is then copied into
			// SsContainer and the temporary node removed, so spEl ends up holding only
			// SsContainer.
			spEl.CreateNavigator().AppendChild(builder.ToString());
			serElement.InnerXml = spEl.LastChild.InnerXml;
			spEl.RemoveChild(spEl.LastChild);

			// Both the source section and the serialized output must have prodnumber and prodname
			// children; otherwise SelectSingleNode returns null and the assignment throws.
			var prodNumber = storage.SelectSingleNode("prodnumber").InnerXml;
			serElement.SelectSingleNode("prodnumber").InnerXml = prodNumber;

			var storageType = storage.SelectSingleNode("prodname").InnerXml;
			serElement.SelectSingleNode("prodname").InnerXml = storageType;
			return spEl;
		}

		private static void ConvertSimulationVariant1(XmlDocument xmlDoc)
		{
			var simVariant1 = xmlDoc.CreateElement("aSimulationModel");
			xmlDoc.DocumentElement.AppendChild(simVariant1);
			var productClass = xmlDoc.DocumentElement.SelectSingleNode("FLCooling").InnerXml;
			// For "Generic" the empty aSimulationModel has already been appended, and the old
			// element stays in place.
			if (productClass.Equals("Generic")) return;
			var element = xmlDoc.DocumentElement.SelectSingleNode("aSimulationVariant1Model");
			FbSpeicher speicher;
			string prodNumber;
			// prodName is never set on the FbSpeicher path and never on the generation path, so
			// the generation entry reuses whatever the storage switch left; e.g. FLIndustrial with
			// both sections gives it "CoolingProductName", while FLRemediation leaves it empty.
			string prodName = string.Empty;
			string formName;
			var spElement = element.SelectSingleNode("FbSpeicher");
			if (spElement != null)
			{
				speicher = FbStandardProducts.GetStandardSpeicher(FbProductClass.SsUgs);
				prodNumber = "UgsProductNumber";
				formName = "UgsFormName";

				var wd1 = WriteSpeicherElement(speicher, simVariant1, spElement);
				wd1.AppendChild(xmlDoc.CreateElement("prodNumber")).InnerXml = prodNumber;
				wd1.AppendChild(xmlDoc.CreateElement("prodName")).InnerXml = prodName;
				wd1.AppendChild(xmlDoc.CreateElement("formName")).InnerXml = formName;
			}
			var storages = element.SelectSingleNode("FlsStorageparameters");
			if (storages != null)
			{
				formName = "StorageFormName";
				// An unlisted class throws after aSimulationModel, and possibly the FbSpeicher
				// entry, have already been added, leaving the document partly converted.
				switch (productClass)
				{
					case "FLIndustrial":
					case "FLGeophysical":
						speicher = FbStandardProducts.GetStandardSpeicher(FbProductClass.SsCooling);
						prodNumber = "StandardProductNumber";
						prodName = "CoolingProductName";
						break;
					case "FLRemediation":
						speicher = FbStandardProducts.GetStandardSpeicher(FbProductClass.SsCooling);
						prodNumber = "StandardProductNumber";
						break;
					case "FLHeatedVehiclesAndFloorHeating":
						speicher = FbStandardProducts.GetStandardSpeicher(FbProductClass.SsCooling);
						prodNumber = "StandardProductNumber";
						prodName = "CoolingProductName";
						break;
					case "Fwatertreatment":
						speicher = FbStandardProducts.GetStandardSpeicher(FbProductClass.SsCooling);
						prodNumber = "StandardProductNumber";
						prodName = "CoolingProductName";
						break;
					case "FHeatRecovery":
						speicher = FbStandardProducts.GetStandardSpeicher(FbProductClass.SsRemediation);
						prodNumber = "StandardProductNumber";
						break;
					case "FVaporization":
						speicher = FbStandardProducts.GetStandardSpeicher(FbProductClass.SsRemediation);
						prodNumber = "StandardProductNumber";
						prodName = "CoolingProductName";
						break;
					default:
						throw new Exception("Unhandled product class.");
				}
				var orEl = WriteSpeicherElement(speicher, simVariant1, storages);
				orEl.AppendChild(xmlDoc.CreateElement("prodNumber")).InnerXml = prodNumber;
				orEl.AppendChild(xmlDoc.CreateElement("prodName")).InnerXml = prodName;
				orEl.AppendChild(xmlDoc.CreateElement("formName")).InnerXml = formName;
			}
			var fGeneration = element.SelectSingleNode("FlsEnergygenerationparameters");
			if (fGeneration != null)
			{
				// This switch accepts a different set of classes: FChilling and FSurfaceHeating
				// appear only here, while FLRemediation and FHeatRecovery reach the default and
				// throw.
				switch (productClass)
				{
					case "FChilling":
					case "FLGeophysical":
					case "FLIndustrial":
					case "FLHeatedVehiclesAndFloorHeating":
						speicher = FbStandardProducts.GetStandardSpeicher(FbProductClass.SsIndustrial);
						prodNumber = "IndustrialProductNumber";
						formName = "LMaintenanceFree";
						break;
					case "FSurfaceHeating":
					case "FVaporization":
						speicher = FbStandardProducts.GetStandardSpeicher(FbProductClass.SsGeophysical);
						prodNumber = "GeophysicalProductNumber";
						formName = "LPilot";
						break;
					case "Fwatertreatment":
						speicher = FbStandardProducts.GetStandardSpeicher(FbProductClass.SsRemediation);
						prodNumber = "StandardProductNumber";
						formName = "LConvertible";
						break;
					default:
						throw new Exception("Unhandled product class.");
				}
				var orEl = WriteSpeicherElement(speicher, simVariant1, fGeneration);
				orEl.AppendChild(xmlDoc.CreateElement("prodNumber")).InnerXml = prodNumber;
				orEl.AppendChild(xmlDoc.CreateElement("prodName")).InnerXml = prodName;
				orEl.AppendChild(xmlDoc.CreateElement("formName")).InnerXml = formName;
			}
			// The old element is removed only after every entry has been written, so the source
			// nodes stay readable during conversion.
			xmlDoc.DocumentElement.RemoveChild(element);
		}

		private static void ConvertSimulationVariant2(XmlDocument xmlDoc)
		{
			dynamic x = new Xml();
			x.FlsStorageparameters_v2(Xml.Fragment(() => x.NumberLoadsPerYear("4")));
			var el = xmlDoc.CreateElement("FlsVariant1Model");
			xmlDoc.DocumentElement.AppendChild(el);
			// Setting InnerXml replaces the content of the new element with the builder's output,
			// which nests the built FlsStorageparameters_v2 fragment inside FlsVariant1Model.
			el.InnerXml = x.ToXml().OuterXml;
		}
	}
}
