using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using CyraRa.Utility;
using CyraRa.Utility.Error;

namespace CyraRa.Core.Providers
{
	/// <summary>
	/// Marks a backup-destination provider and names its settings panel by class name; the panel
	/// is looked up in the provider's own assembly.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class AddinAttribute : Attribute
	{
		private string id;
		private string name;
		private string description;
		private string configPanelName;

		public AddinAttribute(string id, string name, string description, string configPanelName)
		{
			this.id = id;
			this.name = name;
			this.description = description;
			this.configPanelName = configPanelName;
		}

		public string Id
		{
			get { return id; }
		}

		public string Name
		{
			get { return name; }
		}

		public string Description
		{
			get { return description; }
		}

		public string ConfigPanelName
		{
			get { return configPanelName; }
		}

		/// <summary>
		/// Returns the attribute of a provider type, or null when it carries none.
		/// </summary>
		public static AddinAttribute Of(Type provider)
		{
			return (AddinAttribute)Attribute.GetCustomAttribute(provider, typeof(AddinAttribute), false);
		}

		/// <summary>
		/// Provider types carrying this attribute in the dlls of a folder. Only dlls that reference
		/// this assembly are searched; one that cannot be loaded is traced and skipped.
		/// </summary>
		public static List<Type> FindProviders(string folder)
		{
			List<Type> found = new List<Type>();
			string core = typeof(AddinAttribute).Assembly.GetName().Name;
			foreach (string file in Directory.GetFiles(folder, "*.dll"))
			{
				try
				{
					Assembly asm = Assembly.LoadFrom(file);
					if (!Array.Exists(asm.GetReferencedAssemblies(), delegate(AssemblyName n) { return n.Name == core; }))
						continue;
					foreach (Type t in asm.GetTypes())
					{
						if (Of(t) != null)
							found.Add(t);
					}
				}
				catch (Exception x)
				{
					Tracer.VERBOSE("Add-in search skips " + file + ": " + x.Message);
				}
			}
			return found;
		}

		/// <summary>
		/// Creates the settings panel the attribute of a provider type names.
		/// </summary>
		public static IDestinationConfigPanel CreateConfigPanel(Type provider)
		{
			foreach (Type t in provider.Assembly.GetTypes())
			{
				if (t.Name == Of(provider).ConfigPanelName)
					return (IDestinationConfigPanel)Activator.CreateInstance(t);
			}
			throw new TaskSetupException("No settings panel " + Of(provider).ConfigPanelName);
		}
	}
}
