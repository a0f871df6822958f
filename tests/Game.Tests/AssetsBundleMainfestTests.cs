// The asset bundle manifest turns into JSON (LitJson) and back.
using Xunit;

public class AssetsBundleMainfestTests
{
	[Fact]
	public void ManifestTurnsIntoJsonAndBackWithTheSameEntries()
	{
		AssetsBundleMainfest manifest = new AssetsBundleMainfest();
		manifest.ResMainfest.Add("ui/title", new AssetsBundleMainfest.ResVersion("1a2b", "3c4d", 3));
		manifest.ResMainfest.Add("scenes/main", new AssetsBundleMainfest.ResVersion("5e6f", "7a8b", 1));
		AssetsBundleMainfest back = new AssetsBundleMainfest();
		// The stale "old" entry lets the key comparison below prove that Serialize replaces the
		// earlier entries rather than merging with them.
		back.ResMainfest.Add("old", new AssetsBundleMainfest.ResVersion());
		back.Serialize(manifest.ToJson());
		Assert.Equal(manifest.ResMainfest.Keys, back.ResMainfest.Keys);
		foreach (var entry in manifest.ResMainfest) {
			AssetsBundleMainfest.ResVersion v = back.ResMainfest[entry.Key];
			Assert.Equal(entry.Value.Version, v.Version);
			Assert.Equal(entry.Value.UncompressCRC, v.UncompressCRC);
			Assert.Equal(entry.Value.CompressCRC, v.CompressCRC);
		}
		// Reading the JSON of an empty manifest must leave no entries at all.
		back.Serialize(new AssetsBundleMainfest().ToJson());
		Assert.Empty(back.ResMainfest);
	}
}
