/*
 * Reads the eula_en text by name from the assembly's embedded resources, through one resource
 * manager built once for the class.
 */
using System.Resources;

namespace WhyIGotInfected.Properties
{
	/// <summary>
	/// Strongly typed access to Properties/Resources.resx.
	/// </summary>
	internal static class Resources
	{
		static readonly ResourceManager resourceManager = new ResourceManager("WhyIGotInfected.Properties.Resources", typeof(Resources).Assembly);

		internal static string eula_en
		{
			get { return resourceManager.GetString("eula_en"); }
		}
	}
}
