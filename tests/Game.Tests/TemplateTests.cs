// The data tables' lookups: Tem joins its keys with ':', Lis matches whole key segments.
using Xunit;

public class TemplateTests
{
	[Fact]
	public void TemJoinsKeysAndMissesGiveNull()
	{
		// Tem with several arguments must return the very same row object as the already-joined
		// key.
		Assert.Same(PonyLevelTemplate.Tem("1001:2"), PonyLevelTemplate.Tem("1001", 2));
		Assert.Equal("CG_001", SoundTemplate.Tem("CG", "001").Name);
		Assert.Null(SoundTemplate.Tem("CG", 1));
		Assert.Null(SoundTemplate.Tem("CG"));
	}

	[Fact]
	public void LisMatchesWholeSegments()
	{
		Assert.Equal(13, PonyLevelTemplate.Lis("1001").Count);
		// "100" is only a prefix of the segment "1001", so nothing matches.
		Assert.Empty(PonyLevelTemplate.Lis("100"));
		Assert.Single(PonyLevelTemplate.Lis(1001, 13));
		// "P007_story" is a different segment from "P007", so those keys stay out.
		Assert.DoesNotContain(SoundTemplate.Lis("P007"), t => t.key.StartsWith("P007_story"));
		// With no arguments Lis returns every row.
		Assert.Equal(SoundTemplate.Dic().Count, SoundTemplate.Lis().Count);
	}
}
