/*
 * Static helpers that build a path under Application.persistentDataPath and read or write one
 * object with BinaryFormatter. Failures are logged and not thrown: LoadData then returns
 * default(T), and SaveData leaves the file as far as it got.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class Serialization
{
    public static string PersistentLocationFile(string filename)
    {
        return string.Format("{0}/{1}", Application.persistentDataPath, filename);
    }

	public static T LoadData<T>(string file)
	{
		T resp = default(T);
		FileStream stream = null;

		try {
			BinaryFormatter formatter = new BinaryFormatter();
			stream = new FileStream(file, FileMode.Open);
			// If the file holds another type, the cast throws; the catch logs it and default(T) is
			// returned.
			resp = (T)formatter.Deserialize(stream);
			}
		catch (Exception ex) 
		{
            Debug.LogException(ex);
		}
		finally
		{
			// The finally block closes the stream on both success and failure; it stays null if
			// opening the file failed.
			if (stream != null)
			{
				stream.Close();
			}
		}

		return resp;
	}

	public static void SaveData<T>(string file, T dataObject)
	{
		FileStream stream = null;
		try {
			// FileMode.Create empties an existing file before Serialize writes to it.
			stream = new FileStream(file, FileMode.Create);
			BinaryFormatter formatter = new BinaryFormatter();
			formatter.Serialize(stream, dataObject);
			}
		catch (Exception ex) {
            Debug.LogException(ex);
			}
		finally
		{
			if (stream != null)
			{
				stream.Close();
			}
		}
	}
}
