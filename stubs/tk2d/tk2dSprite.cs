// Stand-in for 2D Toolkit's sprites, text meshes and their data assets: they keep their state (sprite name, collection, colour, sorting order, text) and draw nothing.
using UnityEngine;

public class tk2dSpriteCollectionData : Object {}

public class tk2dFontData : Object {}

public class tk2dBaseSprite : MonoBehaviour {
	public tk2dSpriteCollectionData Collection;
	public Color color = Color.white;
	public int SortingOrder;
	// Placeholder art has no pixels: the builder gives the sprite's local size (default one unit square).
	public Vector2 size = new Vector2(1, 1);
	public string CurrentSpriteName { get; private set; }

	public bool SetSprite(string spriteName) {
		CurrentSpriteName = spriteName;
		return true;
	}

	public bool SetSprite(tk2dSpriteCollectionData collection, string spriteName) {
		Collection = collection;
		return SetSprite(spriteName);
	}

	public Bounds GetBounds() {
		return new Bounds(Vector3.zero, new Vector3(size.x, size.y, 0));
	}
}

public class tk2dSprite : tk2dBaseSprite {}

public class tk2dTextMesh : MonoBehaviour {
	public string text = "";
	public tk2dFontData font;
	public Color color = Color.white;
	public int SortingOrder;

	// Rebuilds the text mesh in 2D Toolkit; nothing is drawn here, the text is already kept.
	public void Commit() {}
}
