/*
 * Stores GameParam objects under generated int keys, so one caller can hand on a key and another
 * can read the object later. Reading does not remove it; RemoveParam frees the key.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameParamPasser
{
    private Dictionary<int, GameParam> gameParams;

    private int nameIndex;
	
    public GameParamPasser()
    {
		gameParams = new Dictionary<int, GameParam>();
        nameIndex = -1;
    }

    public int PassParam(GameParam aParam)
    {
		int name = CalculateUniqueName();
		gameParams.Add(name, aParam);
		
		string temp = "name is ";
        foreach(int tempKey in gameParams.Keys)
        {
            temp = temp + tempKey + ", ";
        }
		Debug.Log(temp);
		
        return name;
    }
	
    public GameParam ReceiveParam(int name)
    {
        // -1 is never issued as a key, so it is treated as no parameter.
        if (name == -1) return null;
		GameParam crtParam  = null;
		gameParams.TryGetValue(name, out crtParam);
		
		Debug.Log("name is " + name + "game param is " + crtParam);
		return crtParam;
    }
	
    public bool HasParam(int name)
    {
        return ReceiveParam(name) != null;
    }

    public bool RemoveParam(int name)
    {
        if (name == -1) return false;
		return this.gameParams.Remove(name);
    }

    // helpers

    private int CalculateUniqueName()
    {
        nameIndex++;
		// After key 100000 the counter restarts: -1 plus the recursive increment yields 0. Keys
		// still in use are skipped.
		if (nameIndex > 100000) {
			nameIndex = - 1;
			return CalculateUniqueName();
		}
		if (this.gameParams.ContainsKey(nameIndex)) {
			return CalculateUniqueName();
		}
        return nameIndex;
    }
}
