using UnityEngine;
using JsonFx.Json;

public class LevelLoader : MonoBehaviour {
	//parser data from text file
	public static T ParserDataFromTxtFile<T>(string from_file_txt){
		TextAsset levelAsset = Resources.Load(from_file_txt, typeof(TextAsset)) as TextAsset;
		T obj = JsonReader.Deserialize<T>(levelAsset.text);
		return  obj;
	}//end ParserDataFromTxtFile

	//parser data from object
	public static string ExportDataString<T>(T inputDataObj){
		return JsonWriter.Serialize(inputDataObj);
	}//end ExportDataString

	//parser data from json string
	public static T ParserDataFromJsonString<T>(string json){
		T obj =  JsonReader.Deserialize<T>(json);
		return obj;
	}//end ParserDataFromJsonString
}//end class LevelLoader
