/*
 * NendAdIds holds a serializable API key and spot id pair. NendAdManager has no members.
 */
using UnityEngine;

public class NendAdManager : MonoBehaviour {
    
	
}

[System.Serializable]
public class NendAdIds {
    public string API_KEY;              // API_KEY
    public string SPOT_ID;              // SPOT_ID
}
