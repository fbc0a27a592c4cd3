using UnityEngine;
using Xunit;

public class TouchDragThresholdTests
{
	// A finger put down, moved by pMove in one frame and held: the camera follows only a drag.
	static bool DragsTheCamera(Vector2 pMove)
	{
		CameraBase camera = GameDirector.GetMainCamera();
		Vector3 rest = camera.transform.position;
		Vector2 start = new Vector2(100f, 100f);
		Input.SetTouches(new Touch(0, start, Vector2.zero, TouchPhase.Began));
		Engine.Step();
		Input.SetTouches(new Touch(0, start + pMove, pMove, TouchPhase.Moved));
		Engine.Step();
		for (int i = 0; i < 25; i++)
		{
			Input.SetTouches(new Touch(0, start + pMove, Vector2.zero, TouchPhase.Stationary));
			Engine.Step();
		}
		bool moved = camera.transform.position != rest;
		Input.SetTouches(new Touch(0, start + pMove, Vector2.zero, TouchPhase.Ended));
		Engine.Run(3f);
		return moved;
	}

	[Fact]
	public void AMoveOfExactlyTheFingerRadiusIsNoDragOnEitherAxis()
	{
		TestHost.Boot();
		TestHost.Enter(SceneId.Bedroom);
		Assert.Equal(20f, GameDirector.FINGER_RADIUS);

		Assert.False(DragsTheCamera(new Vector2(20f, 0f)));
		Assert.False(DragsTheCamera(new Vector2(0f, -20f)));
		Assert.True(DragsTheCamera(new Vector2(21f, 0f)));
	}
}
