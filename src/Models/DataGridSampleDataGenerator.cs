/*
 * Builds repeatable sample staff records for a data grid, picking names, departments and statuses
 * from fixed arrays.
 */
namespace BrinoRex.Workbench.Models;

public static class DataGridSampleDataGenerator
{
	private static readonly string[] Names =
		["Alice", "Bob", "Charlie", "Diana", "Eve", "Frank", "Grace", "Henry", "Ivy", "Jack"];

	private static readonly string[] LastNames =
		["Johnson", "Smith", "Brown", "Wilson", "Lee", "Miller", "Davis", "Garcia", "Martinez", "Taylor"];

	private static readonly string[] Departments =
		["Engineering", "Marketing", "Sales", "HR", "Finance", "Operations"];

	private static readonly string[] Statuses = ["Active", "Inactive", "On Leave"];

	public static List<DataGridPersonData> Generate(int count)
	{
		// A fixed seed gives the same records for the same count, though join dates move with
		// today's date.
		var random = new Random(42);
		var data = new List<DataGridPersonData>();

		// A count of zero or less skips the loop and returns an empty list.
		for (var i = 1; i <= count; i++)
		{
			// Upper bounds are exclusive, so ages run 22 to 64, join dates 1 to 3649 days back,
			// and salaries 30000 to under 130000.
			data.Add(new DataGridPersonData
			{
				Id = i,
				Name = Names[random.Next(Names.Length)] + " " + LastNames[random.Next(LastNames.Length)],
				Age = random.Next(22, 65),
				Email = $"user{i}@example.com",
				Department = Departments[random.Next(Departments.Length)],
				Status = Statuses[random.Next(Statuses.Length)],
				JoinDate = DateTime.Today.AddDays(-random.Next(1, 3650)),
				Salary = Math.Round((decimal)(random.NextDouble() * 100000 + 30000), 2)
			});
		}

		return data;
	}
}
