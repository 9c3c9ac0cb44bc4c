/*
 * Checks that a level with one enemy survives export to a JSON string and parsing back, with all
 * four of the enemy's fields unchanged.
 */
using Xunit;

public class LevelLoaderTest {
	[Fact]
	public void LevelDataExportsToJsonAndParsesBack() {
		LevelData level = new LevelData { enemies = new[] { new LevelData.Enemy { enemy_name = "red", time = 1.5f, pathStart = "left", number = "3" } } };

		LevelData parsed = LevelLoader.ParserDataFromJsonString<LevelData>(LevelLoader.ExportDataString(level));

		LevelData.Enemy enemy = Assert.Single(parsed.enemies);
		Assert.Equal(("red", 1.5f, "left", "3"), (enemy.enemy_name, enemy.time, enemy.pathStart, enemy.number));
	}
}
