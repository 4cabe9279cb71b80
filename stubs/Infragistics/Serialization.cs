// Stands in for the vendor's preset serializer (Infragistics.WebUI.Util.Serialization:
// Serializer, PresetType). A preset here is a plain XML document:
// <Preset Name=".." Description=".."><Property Name="X">value</Property>...</Preset>, one
// Property element for each writable property whose value converts to and from text.
namespace Infragistics.WebUI.Util.Serialization
{
	using System.ComponentModel;
	using System.IO;
	using System.Xml;

	/// <summary>
	/// The kind of properties a preset holds. This stand-in tells no kinds apart: every preset
	/// holds every property that converts to text.
	/// </summary>
	public enum PresetType
	{
	}

	/// <summary>
	/// Saves a control's properties to a preset and loads them back.
	/// </summary>
	public sealed class Serializer
	{
		private Serializer()
		{
		}

		public static void SavePreset(object target, string filePath, string name, string description, PresetType presetType)
		{
			using (StreamWriter writer = new StreamWriter(filePath))
			{
				SavePreset(target, writer, name, description, presetType);
			}
		}

		public static void SavePreset(object target, Stream stream, string name, string description, PresetType presetType)
		{
			StreamWriter writer = new StreamWriter(stream);
			SavePreset(target, writer, name, description, presetType);
			writer.Flush();
		}

		public static void SavePreset(object target, TextWriter writer, string name, string description, PresetType presetType)
		{
			XmlDocument document = new XmlDocument();
			XmlElement root = document.CreateElement("Preset");
			root.SetAttribute("Name", name);
			root.SetAttribute("Description", description);
			document.AppendChild(root);
			foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(target))
			{
				if (IsTextProperty(property) && property.ShouldSerializeValue(target))
				{
					XmlElement element = document.CreateElement("Property");
					element.SetAttribute("Name", property.Name);
					element.InnerText = property.Converter.ConvertToInvariantString(property.GetValue(target));
					root.AppendChild(element);
				}
			}
			document.Save(writer);
		}

		public static void LoadPreset(object target, string filePath, bool reset)
		{
			XmlDocument document = new XmlDocument();
			document.Load(filePath);
			LoadPreset(target, document, reset);
		}

		public static void LoadPreset(object target, Stream stream, bool reset)
		{
			XmlDocument document = new XmlDocument();
			document.Load(stream);
			LoadPreset(target, document, reset);
		}

		public static void LoadPreset(object target, TextReader reader, bool reset)
		{
			XmlDocument document = new XmlDocument();
			document.Load(reader);
			LoadPreset(target, document, reset);
		}

		/// <summary>
		/// Sets the properties the preset names; with reset, the others first go back to their
		/// defaults.
		/// </summary>
		private static void LoadPreset(object target, XmlDocument document, bool reset)
		{
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(target);
			if (reset)
			{
				foreach (PropertyDescriptor property in properties)
				{
					if (IsTextProperty(property) && property.CanResetValue(target))
					{
						property.ResetValue(target);
					}
				}
			}
			foreach (XmlElement element in document.DocumentElement.SelectNodes("Property"))
			{
				PropertyDescriptor property = properties.Find(element.GetAttribute("Name"), false);
				if (property != null && IsTextProperty(property))
				{
					property.SetValue(target, property.Converter.ConvertFromInvariantString(element.InnerText));
				}
			}
		}

		private static bool IsTextProperty(PropertyDescriptor property)
		{
			return !property.IsReadOnly && property.IsBrowsable
				&& property.Converter.CanConvertFrom(typeof(string))
				&& property.Converter.CanConvertTo(typeof(string));
		}
	}
}
