/*
 * Builds several small utility behaviours side by side, steps the host, and checks each result:
 * mesh combining, hair wind, frame counter, help and map drawing, a screenshot on space, text
 * scaling and rigidbody removal.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class UtilityTests : Play
{
	[Fact]
	public void Meshes_combine_hair_sways_texts_show_the_map_opens_and_space_saves_a_screenshot()
	{
		GameObject wall = Make("Wall Pieces");
		wall.transform.position = new Vector3(1, 0, 0);
		// Three one-triangle pieces share a material and sit one unit apart under a parent placed
		// at x = 1.
		for (int i = 0; i < 3; i++)
		{
			GameObject piece = Make("Piece " + i, typeof(MeshFilter), typeof(MeshRenderer));
			piece.transform.SetParent(wall.transform, false);
			piece.transform.localPosition = new Vector3(i, 0, 0);
			piece.GetComponent<MeshFilter>().sharedMesh = new Mesh { vertices = new[] { Vector3.zero, Vector3.up, Vector3.right }, triangles = new[] { 0, 1, 2 } };
			piece.GetComponent<MeshRenderer>().material = new Material { name = "brick" };
		}
		wall.AddComponent<CombineMeshes>();
		Cloth hair = Make("Hair").AddComponent<Cloth>();
		hair.gameObject.AddComponent<HairPhysics>();
		GUIText fpsText = MenuScene.Text("FPS", "", 0.95f);
		fpsText.enabled = true;
		fpsText.gameObject.AddComponent<FPS>();
		Make("Help").AddComponent<Gui>();
		Map map = Make("Map", typeof(AudioSource)).AddComponent<Map>();
		map.forestMap = new Texture2D(1, 1) { name = "forest_map" }; map.mButton = new Texture2D(1, 1) { name = "m_button" };
		Make("Camera").AddComponent<TakeScreenshotOnSpace>();
		string shot = Path.Combine(Directory.GetCurrentDirectory(), "Screenshot.png");
		File.Delete(shot);
		Host.Step(2);

		Mesh combined = wall.GetComponent<MeshFilter>().mesh;
		// Three pieces of three vertices give 9. Vertex 7 is the third piece's up vertex: local
		// (2, 1, 0) plus the parent's (1, 0, 0) gives (3, 1, 0).
		Assert.Equal(9, combined.vertexCount);
		Assert.Equal(new Vector3(3, 1, 0), combined.vertices[7]);
		// The child renderers are expected off once the combined mesh draws on the parent with the
		// shared material.
		Assert.False(wall.transform.GetChild(0).GetComponent<Renderer>().enabled);
		Assert.Equal("brick", wall.GetComponent<Renderer>().material.name);
		Assert.Equal(-2, hair.externalAcceleration.z);
		Host.Seconds(2.1f);
		Assert.Equal(-1, hair.externalAcceleration.z);
		Assert.Equal(60, float.Parse(fpsText.text), 1.0);
		Assert.True(Host.Shows("Up : Move Forward"));
		Assert.Contains(Host.Drawn, d => d.text == "m_button");
		// The M key swaps the button for the full map; after half a second, a second press brings
		// the button back.
		Host.Tap("m");
		Assert.Contains(Host.Drawn, d => d.text == "forest_map");
		Host.Seconds(0.5f);
		Host.Tap("m");
		Assert.Contains(Host.Drawn, d => d.text == "m_button");
		Host.Tap("space");
		Assert.True(File.Exists(shot));
		File.Delete(shot);
	}

	[Fact]
	public void Texts_scale_with_the_screen_and_the_layer_tool_strips_rigidbodies()
	{
		// At 1280 by 640 the checks expect the size and offset doubled: 20 becomes 40, and (10, 5)
		// becomes (20, 10).
		Screen.width = 1280; Screen.height = 640;
		GUIText text = MenuScene.Text("Title", "Title", 0.5f);
		text.fontSize = 20; text.pixelOffset = new Vector2(10, 5);
		Make("Adjust").AddComponent<AutoAdjustGUIText>();
		GameObject ragdoll = Make("Ragdoll", typeof(Rigidbody));
		Make("Arm", typeof(Rigidbody)).transform.SetParent(ragdoll.transform);
		FindByLayer strip = Make("Strip").AddComponent<FindByLayer>();
		strip.go = ragdoll;
		Host.Step();
		Assert.Equal(40, text.fontSize);
		Assert.Equal(new Vector2(20, 10), text.pixelOffset);
		// Stripping runs only when GetObjectsInLayer is sent; after that, no rigidbody should
		// remain on the ragdoll or its child.
		strip.SendMessage("GetObjectsInLayer");
		Host.Step();
		Assert.Empty(ragdoll.transform.GetComponentsInChildren<Rigidbody>());
	}
}
