/*
 * Plays the ending by simulated pointer input: a puzzle screen is arranged with every fragment and
 * both feathers, the feathers and the fragment item are used, the four jigsaw pieces are dragged
 * into a two-by-two square, and the test waits for the movie, completion, its analytics event and
 * the credits.
 */
using UnityEngine;
using Xunit;

public class EndingTests : Fresh
{
	/// <summary>The mouse over a point of the screen's world.</summary>
	static void MouseAt(Vector3 world)
	{
		Camera camera = Camera.main;
		// Pixels per world unit, since orthographic size is half the view's height: 768 high at
		// size 384 gives 1, so a point 50 above the camera lands at y 434.
		float unit = Screen.height / (2 * camera.orthographicSize);
		Vector3 p = world - camera.transform.position;
		Host.MouseAt(new Vector3(p.x * unit + Screen.width / 2f, p.y * unit + Screen.height / 2f, 0));
	}

	/// <summary>Takes the fragment by its middle, moves its corner through the points and lets it go.</summary>
	static void Move(Fragment fragment, params Vector3[] path)
	{
		// Every pointer point is the target plus this grip, so a piece that keeps its offset from
		// the pointer ends with its position on the last path point, as the asserts expect.
		Vector3 grip = new Vector3(50, -50, 0);
		MouseAt(fragment.obj.transform.position + grip);
		Host.MouseDown();
		Host.Frame();
		foreach (Vector3 to in path)
		{
			MouseAt(to + grip);
			Host.Frame();
		}
		Host.MouseUp();
		Host.Frame();
	}

	[Fact]
	public void FeathersAndFragmentsOpenTheJigsawWhoseSolutionEndsTheGame()
	{
		Explore(ScreenID.Puzzle, p => { p.inventory = new[] { "INVENTORY_FRAG", "SPECIAL_BLUEFEATHER" }; p.fragmentNum = 14; p.getPlumeNum = 2; });
		UseItem("Watering-PlumeBleue-GUI", "plumeDroite");
		Player.Drag("Watering-PlumeBleue-GUI(Clone)", "plumeGauche");
		Assert.True(Profile.isPlumeDroite);
		Assert.True(Profile.isPlumeGauche);
		UseItem("Fragment(H)_Wheelbarrow_Item", "Table");
		Assert.True(Profile.isActiveFragment);
		Assert.Empty(Profile.inventory);

		Fragment[] pieces = PuzzleFragment.main.fragments;
		Vector3 corner = pieces[0].obj.transform.position;
		Move(pieces[1], corner + new Vector3(100, 0, 0));
		// The joined pair moves as one, all the way.
		Move(pieces[0], corner + new Vector3(-20, 10, 0), corner + new Vector3(-40, 20, 0));
		corner += new Vector3(-40, 20, 0);
		Assert.Equal(new Vector2(corner.x, corner.y), (Vector2)pieces[0].obj.transform.position);
		Assert.Equal(new Vector2(corner.x + 100, corner.y), (Vector2)pieces[1].obj.transform.position);
		Move(pieces[2], corner + new Vector3(0, -100, 0));
		Move(pieces[3], corner + new Vector3(100, -100, 0));
		Player.Wait(60);
		Assert.True(GameObject.Find("Movie").activeSelf);
		Player.Wait(26 * 60 + 10);
		Assert.True(Profile.gameCompleted);
		Assert.Contains(FlurryAndroid.Events, e => e.name == "Complete the game");
		Assert.Equal("Credits", Application.loadedLevelName);
		NoErrors();
	}
}
