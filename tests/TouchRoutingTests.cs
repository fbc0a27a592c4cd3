/*
 * Builds scene parts in code and checks how touches are routed. Parts.Make creates an inactive
 * object, adds the component, lets the caller set its fields and only then activates it, while
 * Switching wraps one camera-switch action in a sequence. The tests tap a character limb, a scene
 * item and a HUD view, drag the camera, stack popups and probe the drag threshold. Each result is
 * read from the main camera's type or position.
 */
using System;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// What a scene file would hold, made by the tests (fields set before the object wakes), and the log.
public static class Parts
{
	public static T Make<T>(Transform pParent, Action<T> pSet) where T : Component
	{
		GameObject tmp = new GameObject(typeof(T).Name);
		tmp.SetActive(false);
		tmp.transform.parent = pParent;
		T found = tmp.AddComponent<T>();
		// pSet runs while the object is still inactive, before activation wakes the component.
		pSet(found);
		tmp.SetActive(true);
		return found;
	}

	// A sequence that switches the camera to pType.
	public static GameActionCollectionSERIARY Switching(SceneCameraType pType)
	{
		GameActionCollectionSERIARY tmp = new GameObject("Switch").AddComponent<GameActionCollectionSERIARY>();
		Make<GameActionSceneSwitchCamera>(tmp.transform, a => a.cameraType = pType);
		return tmp;
	}
}

public class TouchRoutingTests
{
	// In the Bathroom a wardrobe at (2, 1, 0) whose tap switches the camera to pType; gives its screen point.
	static string Wardrobe(SceneCameraType pType)
	{
		TestHost.Boot();
		TestHost.Enter(SceneId.Bathroom);
		Parts.Make<GameSceneItem>(null, i => { i.itemId = SceneItemId.Wardrobe; i.transform.position = new Vector3(2f, 1f, 0f); });
		Object.FindObjectOfType<GameSceneItemManager>().touchItemEvents = new[] { Parts.Make<GameEventTouchItem>(null, e => { e.itemId = SceneItemId.Wardrobe; e.action = Parts.Switching(pType); }) };
		Vector3 tmp = GameDirector.GetMainCamera().camera.WorldToScreenPoint(new Vector3(2f, 1f, 0f));
		// The point is formatted as "x y" so it can follow touch or drag in a host command.
		return tmp.x + " " + tmp.y;
	}

	static SceneCameraType Camera()
	{
		return GameDirector.GetMainCamera().cameraType;
	}

	[Fact]
	public void TapsFireTheEventsOfTheLimbTheItemAndTheViewTouched()
	{
		string item = Wardrobe(SceneCameraType.Bathe);
		GameObject model = new GameObject("character_pajamas");
		new GameObject("Bip001").transform.parent = model.transform;
		// A registered character_pajamas model with a head collider one unit above Bip001 lets the
		// pajamas character be touched on the head.
		Parts.Make<BoxCollider>(model.transform.Find("Bip001"), c => c.name = "Bip001 Head").transform.localPosition = Vector3.up;
		Engine.RegisterAsset("character_pajamas", model);
		GameDirector.GetMainCharacter().UpdateCategory(CharacterCategory.Pajamas);
		Object.FindObjectOfType<GameSceneCharacterManager>().touchCharacterLimbEvents = new[] { Parts.Make<GameEventTouchCharacterLimb>(null, e => { e.limbType = CharacterLimbType.Head; e.action = Parts.Switching(SceneCameraType.Wash); }) };
		Object.FindObjectOfType<GameUiViewManager>().touchViewEvents = new[] { Parts.Make<GameEventTouchUiViewItem>(null, e => { e.viewId = SceneViewId.HudLeft; e.itemId = "scene"; e.action = Parts.Switching(SceneCameraType.Swing); }) };
		Host.Execute("wait 0.1");

		// The centre of the 960 by 640 screen hits the head, so the limb event switches the camera
		// to Wash.
		Host.Execute("touch 480 320");
		Assert.Equal(SceneCameraType.Wash, Camera());
		Assert.Equal(CharacterLimbType.Head, GameDirector.GetExpectedCharacterLimbType());
		Host.Execute("touch " + item);
		Assert.Equal(SceneCameraType.Bathe, Camera());
		// This point is expected to fall on the scene item of HudLeft.
		Host.Execute("touch 48 448");
		Assert.Equal(SceneCameraType.Swing, Camera());
	}

	[Fact]
	public void ADragMovesTheCameraWithoutATapAndStackedPopupsTakeTouchesAndStopPlay()
	{
		string item = Wardrobe(SceneCameraType.Wash);
		Transform camera = GameDirector.GetMainCamera().transform;
		float x = camera.position.x;
		Host.Execute("drag " + item + " 150 0");
		// A 150-pixel drag over the wardrobe moves the camera left and fires no tap, so the type
		// stays Main, and 3 s later the camera is back at x.
		Assert.True(camera.position.x < x - 0.05f && Camera() == SceneCameraType.Main);
		Host.Execute("wait 3");
		Assert.Equal(x, camera.position.x, 3);

		Action<GameGuiViewTexturePopup> fullScreen = p => { p.area = new Rect(-0.5f, -0.5f, 1f, 1f); p.touchType = UITouchType.CanTouch; };
		GameGuiViewTexturePopup first = Parts.Make(null, fullScreen), second = Parts.Make(null, fullScreen);
		// The second popup is hidden first, and the touch after that still meets the first popup
		// and changes nothing. Only the touch after hiding the first popup reaches the wardrobe.
		foreach (GameGuiViewTexturePopup curr in new[] { second, first })
		{
			Host.Execute("wait 0.1");
			Assert.True(!GameDirector.IsGamePlaying() && Camera() == SceneCameraType.Main);
			curr.StartCoroutine(curr.Hide());
			Host.Execute("wait 0.1");
			Host.Execute("touch " + item);
		}
		Assert.True(GameDirector.IsGamePlaying() && Camera() == SceneCameraType.Wash);
	}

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
		// The 25 held frames give the camera time to follow before its position is compared.
		for (int i = 0; i < 25; i++)
		{
			Input.SetTouches(new Touch(0, start + pMove, Vector2.zero, TouchPhase.Stationary));
			Engine.Step();
		}
		bool moved = camera.transform.position != rest;
		Input.SetTouches(new Touch(0, start + pMove, Vector2.zero, TouchPhase.Ended));
		// Ending the touch and running 3 s lets the camera settle back before the next probe.
		Engine.Run(3f);
		return moved;
	}

	[Fact]
	public void AMoveOfExactlyTheFingerRadiusIsNoDragOnEitherAxis()
	{
		TestHost.Boot();
		TestHost.Enter(SceneId.Bedroom);
		// Moves of 20 pixels on either axis are no drag, while a move of 21 is.
		Assert.False(DragsTheCamera(new Vector2(20f, 0f)));
		Assert.False(DragsTheCamera(new Vector2(0f, -20f)));
		Assert.True(DragsTheCamera(new Vector2(21f, 0f)));
	}
}
