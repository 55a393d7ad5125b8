/*
 * Stores one SaveData record as JSON in a single file under Unity's persistent data path, and can
 * read it back or delete it. SaveGame, LoadGame and DeleteGame all build the path from the same
 * fileName field.
 */
using System.IO;
using UnityEngine;

[System.Serializable]
public class SaveData
{
    public int chosenWeapon;
    public int chosenSpecialist;
    public string saveVersion;
    public string sdJsonWeapon;

    public string sdJsonSpecialist;
    public string sdJsonMaterials;
}
public class SaveController: MonoBehaviour
{
    /// <summary>
    /// The name includes MAIN_VAR.GetVersion(), so saves written under another value go to a
    /// different file that LoadGame will not find.
    /// </summary>
    private string fileName = "/save_game_" + MAIN_VAR.GetVersion() +".dat"; // version control

    public void SaveGame(SaveData gameSave)
    {
        Debug.Log("SAVECONTROLLER::Save: Saving data.");
        // Replaces any existing file entirely; fileName starts with a slash, so joining it to the
        // directory gives a valid path.
        File.WriteAllText(Application.persistentDataPath + fileName, JsonUtility.ToJson(gameSave));
    }


    public SaveData LoadGame()
    {
        if (File.Exists(Application.persistentDataPath + fileName))
        {
            Debug.Log("SAVECONTROLLER::Load: Found save data.");
            try
            {
                SaveData save = JsonUtility.FromJson<SaveData>(File.ReadAllText(Application.persistentDataPath + fileName));
                return save;
            }
            catch (System.ArgumentException)
            {
                // JSON that fails to parse returns null, the same as a missing file, so callers
                // must treat null as having no save.
                return null;
            }
        }
        else
        {
            Debug.Log(string.Format("File doesn't exist at path: {0}{1}",Application.persistentDataPath, fileName));
            return null;
        }
    }

    public void DeleteGame()
    {
        if (File.Exists(Application.persistentDataPath + fileName))
        {
            Debug.Log("SAVECONTROLLER::Deleting: Found save data. DELETING");
            File.Delete(Application.persistentDataPath + fileName);
        }
        else
        {
            Debug.Log(string.Format("File doesn't exist at path: {0}{1}",Application.persistentDataPath, fileName));
        }
    }
}
