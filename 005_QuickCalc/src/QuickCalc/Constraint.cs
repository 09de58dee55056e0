namespace QuickCalc
{
	/// <summary>
	/// Pair of a building step and an element group that the project's constraint definition
	/// allows.
	/// </summary>
	public class Constraint
	{
		public Constraint(string buildingStep, string group)
		{
			BuildingStep = buildingStep;
			Group = group;
		}

		public string BuildingStep { get; private set; }

		public string Group { get; private set; }
	}
}
