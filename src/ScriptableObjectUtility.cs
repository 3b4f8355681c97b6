using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif
using System.IO;

public static class ScriptableObjectUtility {
	public static void CreateAsset<T>() where T : ScriptableObject {
#if UNITY_EDITOR
		var asset = ScriptableObject.CreateInstance< T >();
		
		string path = AssetDatabase.GetAssetPath( Selection.activeObject );
		if (path == "") {
			path = "Assets";
		} else if (Path.GetExtension( path ) != "") {
			path = path.Replace( Path.GetFileName( AssetDatabase.GetAssetPath( Selection.activeObject ) ), "" );
		}
		
		string assetPath = AssetDatabase.GenerateUniqueAssetPath( path + "/New " + typeof(T).ToString() + ".asset" );
		
		AssetDatabase.CreateAsset( asset, assetPath );
		AssetDatabase.SaveAssets();
		EditorUtility.FocusProjectWindow();
		Selection.activeObject = asset;
#endif
	}
}
