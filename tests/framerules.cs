using UnityEngine;
using Xunit;

public class framerules : host {
	class counter : foxmovieclip {
		public int n;
		public override void loop() { n++; }
	}

	// Rule: nested button groups turn back on exactly the items each one turned off.
	[Fact]
	public void buttongroupsnest() {
		tk2dUIItem a = add<tk2dUIItem>("a"), b = add<tk2dUIItem>("b");
		b.enabled = false;
		fox.disableallbuttons(1);
		tk2dUIItem c = add<tk2dUIItem>("c");
		fox.disableallbuttons(4);
		Assert.False(a.enabled || c.enabled);
		fox.enableallbuttons(4);
		Assert.True(c.enabled && !a.enabled);
		fox.enableallbuttons(1);
		Assert.True(a.enabled && c.enabled && !b.enabled);
	}

	// Rule: a foxmovieclip's loop does not run while g.paused is 1 and runs again after.
	[Fact]
	public void loopstopswhilepaused() {
		counter c = add<counter>("c");
		Engine.Frames(2);
		g.paused = 1;
		Engine.Frames(3);
		Assert.Equal(2, c.n);
		g.paused = 0;
		Engine.Frame();
		Assert.Equal(3, c.n);
	}
}
