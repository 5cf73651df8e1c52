/*
 * Keeps the Soomla hint balance in a binary file under the persistent data path. Awake creates the
 * folder, then either reads the saved HintsCount and sets the store balance from it, or on first
 * run sets the balance to initialHintscount and writes a new file. SaveHintsData writes the
 * current balance back and opens the file with FileMode.Open, so the file has to exist already, as
 * it does after Awake.
 */
using UnityEngine;
using Soomla.Store;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

public class HintsControl : MonoBehaviour {
	/// <summary>
	/// This path is relative to Application.persistentDataPath; the leading slash is needed because
	/// the two strings are joined directly.
	/// </summary>
	public static string CounterFileName="/RefreshFiles/1-1.dat";
	public int initialHintscount=5;
	void Awake(){
		Directory.CreateDirectory(Application.persistentDataPath + "/RefreshFiles");
		if(File.Exists(Application.persistentDataPath + CounterFileName)){
		BinaryFormatter bf=new BinaryFormatter();
		bf.Binder=new HintsCountBinder();
		FileStream file = File.Open(Application.persistentDataPath + CounterFileName, FileMode.Open);
		HintsCount hintsCount = (HintsCount)bf.Deserialize(file);
		VirtualGoodsStorage.SetBalance(ConsumableItems.Hint,hintsCount.hintsCount);
		file.Close();
		}else{
			BinaryFormatter bf=new BinaryFormatter();
			FileStream file = File.Create(Application.persistentDataPath + CounterFileName);
			VirtualGoodsStorage.SetBalance(ConsumableItems.Hint,initialHintscount);
			HintsCount hintsCount = new HintsCount{hintsCount=initialHintscount,text="Dont remove or modify this file."};
			bf.Serialize(file, hintsCount);
			file.Close();
		}
	}
	public static void SaveHintsData(){
		BinaryFormatter bf=new BinaryFormatter();
		FileStream file = File.Open(Application.persistentDataPath + CounterFileName, FileMode.Open);
		HintsCount hintsCount = new HintsCount{hintsCount=VirtualGoodsStorage.GetBalance(ConsumableItems.Hint),text="Dont remove or modify this file."};
		bf.Serialize(file, hintsCount);
		file.Close();
	}
}
/// <summary>
/// Resolves only HintsCount, matched by full type name regardless of assembly; any other type in
/// the file makes deserialization throw a SerializationException.
/// </summary>
sealed class HintsCountBinder : SerializationBinder{
	public override System.Type BindToType(string assemblyName, string typeName){
		if(typeName==typeof(HintsCount).FullName){return typeof(HintsCount);}
		throw new SerializationException("Unexpected type in hints file.");
	}
}
/// <summary>
/// The stored record, which holds the hint count along with a fixed notice string.
/// </summary>
[System.Serializable]
public class HintsCount{
	public string text;
	public int hintsCount;

}
