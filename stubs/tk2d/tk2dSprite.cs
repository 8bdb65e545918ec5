// Stand-in for 2D Toolkit sprites: collections of named definitions (a name and a size) and the sprites that show them.
using UnityEngine;

[System.Serializable]
public class tk2dSpriteDefinition
{
	public string name;
	public Vector2 size;
}

public class tk2dSpriteCollectionData : MonoBehaviour
{
	public tk2dSpriteDefinition[] spriteDefinitions = new tk2dSpriteDefinition[0];

	public tk2dSpriteCollectionData inst { get { return this; } }

	public tk2dSpriteDefinition GetSpriteDefinition(string name)
	{
		foreach (tk2dSpriteDefinition d in spriteDefinitions)
			if (d != null && d.name == name) return d;
		return null;
	}
}

public class tk2dBaseSprite : MonoBehaviour
{
	public tk2dSpriteCollectionData collection;
	public string spritename;
	public Vector3 scale = Vector3.one;
	public Color color = Color.white;

	/// <summary>
	/// The collection and name are stored even when the name is missing, which leaves no
	/// definition; 2D Toolkit keeps the current sprite and returns false.
	/// </summary>
	public bool SetSprite(tk2dSpriteCollectionData newCollection, string name)
	{
		collection = newCollection;
		spritename = name;
		return CurrentSprite != null;
	}

	public bool SetSprite(string name)
	{
		return SetSprite(collection, name);
	}

	public tk2dSpriteDefinition CurrentSprite
	{
		get { return collection ? collection.GetSpriteDefinition(spritename) : null; }
	}

	protected virtual Vector2 Size()
	{
		tk2dSpriteDefinition d = CurrentSprite;
		return d == null ? Vector2.zero : d.size;
	}

	public Bounds GetBounds()
	{
		Vector2 s = Size();
		return new Bounds(Vector3.zero, new Vector3(s.x * scale.x, s.y * scale.y, 0));
	}
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dSlicedSprite : tk2dBaseSprite
{
	public Vector2 dimensions = new Vector2(50, 50);

	protected override Vector2 Size()
	{
		return dimensions / 100;
	}
}
