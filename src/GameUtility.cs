using UnityEngine;
using System.Collections.Generic;

// Helpers shared by the scenes: scene loading, localized text, the parents' question and the
// sprite / 2D Toolkit shortcuts.
public static class GameUtility
{
	// table name + language suffix -> key -> text
	private static Dictionary<string, Dictionary<string, string>> stringTables = new Dictionary<string, Dictionary<string, string>>();

	public static void GoToSceneName(string sceneName, bool fade = false)
	{
		// Asking for the scene already showing (Home names itself in its Awake) does nothing.
		if (sceneName == Application.loadedLevelName) {
			return;
		}
		SMSceneManager ssm = GameEnvironment.Instance.SceneManager;
		ssm.TransitionPrefab = fade ? "Transitions/SMFadeTransition" : null;
		ssm.LoadScreen(sceneName);
	}

	// Scene names carry no device suffix here, so this loads the name as it is.
	public static void GoToSceneName_NotAddSuffix(string sceneName)
	{
		GoToSceneName(sceneName);
	}

	public static string LocalizedString(string key)
	{
		return LocalizedStringForNew(key, "Strings");
	}

	// Tables are Resources/Strings/<table><suffix> ("-sc" or "-tc"), one "key=value" a line; a key
	// that is not there comes back as it is.
	public static string LocalizedStringForNew(string key, string table)
	{
		string tableName = table + GlobalVariable.GetOSLanguageSuffix();
		Dictionary<string, string> strings;
		if (!stringTables.TryGetValue(tableName, out strings)) {
			strings = new Dictionary<string, string>();
			TextAsset asset = Resources.Load("Strings/" + tableName) as TextAsset;
			if (asset != null) {
				foreach (string line in asset.text.Split('\n')) {
					int eq = line.IndexOf('=');
					if (eq > 0 && !line.StartsWith("#")) {
						strings[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
					}
				}
			}
			stringTables[tableName] = strings;
		}
		string text;
		return strings.TryGetValue(key, out text) ? text : key;
	}

	// A sum a child cannot do yet, e.g. "23 + 8 = ?".
	public static string GetParentQuestion(out int answer)
	{
		int a = Random.Range(11, 30);
		int b = Random.Range(3, 10);
		answer = a + b;
		return a + " + " + b + " = ?";
	}

	public static void changeTK2dSpriteImage(GameObject obj, string spriteName)
	{
		obj.GetComponent<tk2dSprite>().SetSprite(spriteName);
	}

	public static void changeTK2dSpriteImage(GameObject obj, string spriteName, tk2dSpriteCollectionData collection)
	{
		obj.GetComponent<tk2dSprite>().SetSprite(collection, spriteName);
	}

	public static void changeTK2dText(GameObject obj, string text)
	{
		tk2dTextMesh textMesh = obj.GetComponent<tk2dTextMesh>();
		textMesh.text = text;
		textMesh.Commit();
	}

	public static void changeTK2dText(GameObject obj, string text, tk2dFontData font)
	{
		obj.GetComponent<tk2dTextMesh>().font = font;
		changeTK2dText(obj, text);
	}

	public static void changeTK2dSpriteAlphaColor(GameObject obj, float alpha)
	{
		tk2dSprite sprite = obj.GetComponent<tk2dSprite>();
		Color c = sprite.color;
		c.a = alpha;
		sprite.color = c;
	}

	// Raises (or lowers) every tk2d sprite and text of the object and its children.
	public static void AddTK2dSpriteSortingOrder(GameObject obj, int add)
	{
		tk2dSprite sprite = obj.GetComponent<tk2dSprite>();
		if (sprite) {
			sprite.SortingOrder += add;
		}
		tk2dTextMesh textMesh = obj.GetComponent<tk2dTextMesh>();
		if (textMesh) {
			textMesh.SortingOrder += add;
		}
		for (int i = 0; i < obj.transform.childCount; i++) {
			AddTK2dSpriteSortingOrder(obj.transform.GetChild(i).gameObject, add);
		}
	}

	public static void ChangeSpriteImage(GameObject obj, List<Sprite> sprites, string spriteName)
	{
		Sprite sprite = sprites.Find(s => s.name == spriteName);
		if (sprite) {
			obj.GetComponent<SpriteRenderer>().sprite = sprite;
		}
	}

	public static int GetSpriteSortingOrder(GameObject obj)
	{
		return obj.GetComponent<SpriteRenderer>().sortingOrder;
	}

	public static void SetSpriteSortingOrder(GameObject obj, int order)
	{
		obj.GetComponent<SpriteRenderer>().sortingOrder = order;
	}

	public static void AddSpriteSortingOrder(GameObject obj, int add)
	{
		obj.GetComponent<SpriteRenderer>().sortingOrder += add;
	}

	// A shuffled copy; the array passed in keeps its order.
	public static T[] RandomSort<T>(T[] arr)
	{
		T[] result = (T[])arr.Clone();
		for (int i = result.Length - 1; i > 0; i--) {
			int j = Random.Range(0, i + 1);
			T tmp = result[i];
			result[i] = result[j];
			result[j] = tmp;
		}
		return result;
	}

	public static void PrintStringArray(string[] arr)
	{
		Debug.Log(string.Join(",", arr));
	}
}
