// The stage machine's switching rules.
using System.Collections.Generic;
using TORVILOR;
using Xunit;

public class StagePerformerTests
{
	/// <summary>
	/// The callbacks append here in call order, so each assertion shows the full enter, update and
	/// exit sequence.
	/// </summary>
	List<string> mEvents = new List<string>();
	StagePerformer mPerformer = new StagePerformer();

	Stage Add(string name)
	{
		// Enter records the stage it came from, so switches appear as "from" pairs.
		return mPerformer.Add(name, s => mEvents.Add("enter " + s.Name + " from " + s.LastStage), s => mEvents.Add("update " + s.Name), s => mEvents.Add("exit " + s.Name));
	}

	[Fact]
	public void SwitchTakesEffectOnTheNextUpdateExitBeforeEnter()
	{
		Add("A");
		Add("B");
		mPerformer.SetNextStage("A");
		// SetNextStage only queues the switch; it takes effect on the next Update.
		Assert.Equal("None", mPerformer.GetCurStage());
		mPerformer.Update(0.5f);
		mPerformer.Update(0.5f);
		mPerformer.Update(0.25f);
		// The first Update spends its 0.5 on entering A; only the next two count, 0.5 + 0.25 =
		// 0.75.
		Assert.Equal(0.75f, mPerformer.GetCurStageInstance().TickTime);
		mPerformer.SetNextStage("B");
		mPerformer.Update(0.5f);
		Assert.Equal(new[] { "enter A from None", "update A", "update A", "exit A", "enter B from A" }, mEvents.ToArray());
		// The new stage's TickTime starts again at zero.
		Assert.Equal(0f, mPerformer.GetCurStageInstance().TickTime);
	}

	[Fact]
	public void NoneExitsAtOnce()
	{
		Add("A");
		mPerformer.SetNextStage("A");
		mPerformer.Update(0.1f);
		mPerformer.SetNextStage("None");
		// None is current straight away, without waiting for an Update.
		Assert.Equal("None", mPerformer.GetCurStage());
		mPerformer.Update(0.1f);
		// After the switch to None, A gets its exit and no further update.
		Assert.Equal(new[] { "enter A from None", "exit A" }, mEvents.ToArray());
	}

	[Fact]
	public void StageThatDisallowsSwitchingKeepsItsPlace()
	{
		Add("A").AllowSwitchStage = false;
		Add("B");
		mPerformer.SetNextStage("A");
		mPerformer.Update(0.1f);
		mPerformer.SetNextStage("B");
		mPerformer.SetNextStage("None");
		// Neither request is honored while A forbids switching.
		mPerformer.Update(0.1f);
		Assert.Equal("A", mPerformer.GetCurStage());
		mPerformer.GetCurStageInstance().AllowSwitchStage = true;
		// Once switching is allowed again, a new request goes through.
		mPerformer.SetNextStage("B");
		mPerformer.Update(0.1f);
		Assert.Equal("B", mPerformer.GetCurStage());
	}
}
