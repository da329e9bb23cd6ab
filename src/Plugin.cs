namespace WhyIGotInfected
{
	/// <summary>
	/// One scanned product, as read back from its row.
	/// </summary>
	public class Plugin
	{
		public string Current;
		public string Latest;
		public string Name;
		public string Outdated;

		public Plugin(string current, string latest, string name, string outdated)
		{
			Current = current;
			Latest = latest;
			Name = name;
			Outdated = outdated;
		}
	}
}
