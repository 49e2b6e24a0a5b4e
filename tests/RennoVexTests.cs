using RennoVex;
using UnityEngine;
using Xunit;

public class RennoVexTests
{
	[Fact]
	public void fromToAngleIsTheShortestSignedTurn()
	{
		Assert.Equal(90, GeometryUtils.fromToAngle2dShortest(new Vector2(1, 0), new Vector2(0, 1)), 3);
		Assert.Equal(-90, GeometryUtils.fromToAngle2dShortest(new Vector2(1, 0), new Vector2(0, -1)), 3);
		Assert.Equal(180, System.Math.Abs(GeometryUtils.fromToAngle2dShortest(new Vector2(0, 1), new Vector2(0, -1))), 3);
	}

	[Fact]
	public void filtersFollowTheirInput()
	{
		var mean = new RunningVector3Mean(5);
		Assert.Equal(1, mean.putSample(new Vector3(5, 0, 0)).x, 5);
		for(int i = 0; i < 4; i++)
			mean.putSample(new Vector3(5, 0, 0));
		Assert.Equal(5, mean.output.x, 5);

		// A ramp is followed with no lag once the trend has settled, whatever the step.
		var perSecond = new DoubleExponential(0, 0.5f, 0.5f);
		var halfSecond = new DoubleExponential(0, 0.5f, 0.5f);
		for(int i = 1; i <= 60; i++)
		{
			perSecond.putSample(i);
			halfSecond.putSample(i / 2f, 0.5f);
		}
		Assert.Equal(60, perSecond.output, 3);
		Assert.Equal(30, halfSecond.output, 3);
		// A reset drops the trend too: a held input then stays put.
		perSecond.reset(0);
		Assert.Equal(0, perSecond.putSample(0), 5);

		// 0.9 per second over 0.5 s is about 0.949, so a step from rest moves 1 - 0.949 of the way.
		Assert.Equal(1 - System.MathF.Sqrt(0.9f), new DoubleExponential(0, 0.9f, 0.9f).putSample(1, 0.5f), 5);
	}
}
